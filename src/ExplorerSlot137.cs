using System.Windows.Forms;
namespace App { internal sealed class ExplorerSlot137 { internal static void InvokeOn(TreeNode node) { node.EnsureVisible(); } } }

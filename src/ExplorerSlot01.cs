using System.Windows.Forms;
namespace App { internal sealed class ExplorerSlot01 { internal static bool InvokeOn(TreeNode node) { return node.IsExpanded; } } }

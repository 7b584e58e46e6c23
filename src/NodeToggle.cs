using System.Windows.Forms;
namespace App { internal sealed class NodeToggle { internal static void InvokeOn(TreeNode node) { node.Toggle(); } } }

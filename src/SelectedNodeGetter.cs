using System.Windows.Forms;
namespace App { internal sealed class SelectedNodeGetter { internal static TreeNode Call(TreeView tree) { return tree.SelectedNode; } internal static TreeNode InvokeOn(TreeView tree) { return tree.SelectedNode; } } }

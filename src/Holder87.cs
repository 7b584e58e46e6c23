using System.Windows.Forms;
namespace App { internal sealed class Holder87 { internal static void Call(TreeView tree, TreeNode node) { tree.SelectedNode = node; } } }

using System.Windows.Forms;
namespace App { internal sealed class SelfHolder1292 { internal static TreeNode Call(TreeView tree) { return tree.SelectedNode; } } }

using System.Windows.Forms;
namespace App { internal sealed class Holder084 { internal static string InvokeOn(TreeNode node) { return node.Text; } } }

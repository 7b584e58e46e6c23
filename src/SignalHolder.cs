using System.Windows.Forms;
namespace App { internal sealed class SignalHolder { internal static object InvokeOn(TreeNode node) { return node.Tag; } } }

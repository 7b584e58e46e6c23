using System.Windows.Forms;
namespace App { internal sealed class Holder1312 { internal static void InvokeOn(TreeNode node, MainForm.NodeState state) { node.StateImageIndex = (int)state; } } }

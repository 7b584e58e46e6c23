using System.Windows.Forms;
namespace App { internal sealed class RenderPass { internal static void InvokeOn(TreeNode node, string text) { node.ToolTipText = text; } } }

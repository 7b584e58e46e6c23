using System.Windows.Forms;
namespace App { internal sealed class ControlText { internal static string Invoke(ToolStripItem item) { return item.Text; } } }

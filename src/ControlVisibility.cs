using System.Windows.Forms;
namespace App { internal sealed class ControlVisibility { internal static void Invoke(ToolStripItem item, bool value) { item.Visible = value; } internal static void Call(ToolStripItem item, bool value) { item.Visible = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class StatusTextSetter { internal static void Invoke(ToolStripItem item, string value) { item.Text = value; } internal static void InvokeOn(ToolStripItem item, string value) { item.Text = value; } internal static void Call(ToolStripItem item, string value) { item.Text = value; } } }

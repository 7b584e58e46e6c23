using System.Windows.Forms;
namespace App { internal sealed class SelfHolder1022 { internal static void Invoke(ToolStripItem item, bool value) { item.Visible = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class ErrorLog { internal static void Invoke(ToolStripItem item) { item.PerformClick(); } } }

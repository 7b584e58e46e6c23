using System.Windows.Forms;
namespace App { internal sealed class SelfHolder372 { internal static void Invoke(ToolStripTextBox box) { box.Focus(); } } }

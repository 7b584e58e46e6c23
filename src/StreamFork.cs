using System.Windows.Forms;
namespace App { internal sealed class StreamFork { internal static void Invoke(ToolStripTextBox box, string value) { box.Text = value; } } }

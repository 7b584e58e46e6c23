using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder36 { internal static void Invoke(ToolStripTextBox box, Color color) { box.BackColor = color; } } }

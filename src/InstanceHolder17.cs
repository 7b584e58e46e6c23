using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder17 { internal static void Invoke(ToolStripItem item, Color color) { item.ForeColor = color; } } }

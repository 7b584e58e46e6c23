using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder12 { internal static Color Invoke(ToolStripItem item) { return item.ForeColor; } } }

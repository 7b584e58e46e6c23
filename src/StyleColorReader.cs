using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class StyleColorReader { internal static Color Apply(DataGridViewCellStyle style) { return style.BackColor; } } }

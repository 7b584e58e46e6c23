using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder040 { internal static void Invoke(DataGridViewCellStyle style, Color color) { style.ForeColor = color; } internal static void Call(DataGridViewCellStyle style, Color color) { style.ForeColor = color; } } }

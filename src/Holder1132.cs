using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class Holder1132 { internal static void Invoke(Control control, Color color) { control.ForeColor = color; } internal static void Set(Control control, Color color) { control.ForeColor = color; } internal static void Call(Control control, Color color) { control.ForeColor = color; } internal static void Apply(Control control, Color color) { control.ForeColor = color; } } }

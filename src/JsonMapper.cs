using System.Windows.Forms;
namespace App { internal sealed class JsonMapper { internal static void Call(Control control, DockStyle style) { control.Dock = style; } } }

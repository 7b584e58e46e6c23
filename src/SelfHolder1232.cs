using System.Windows.Forms;
namespace App { internal sealed class SelfHolder1232 { internal static int Call(Control control) { return control.Width; } internal static int Invoke(Control control) { return control.Width; } } }

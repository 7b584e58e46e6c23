using System.Windows.Forms;
namespace App { internal sealed class StaticHolder034 { internal static int Call(Control control) { return control.Height; } internal static int Invoke(Control control) { return control.Height; } } }

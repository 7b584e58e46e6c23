using System.Windows.Forms;
namespace App { internal sealed class StaticHolder059 { internal static bool Invoke(Control control) { return control.Visible; } internal static bool Apply(Control control) { return control.Visible; } internal static bool Call(Control control) { return control.Visible; } } }

using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder111 { internal static string CallOn(Control control) { return control.Text; } internal static string Invoke(Control control) { return control.Text; } internal static string Call(Control control) { return control.Text; } internal static string InvokeOn(Control control) { return control.Text; } } }

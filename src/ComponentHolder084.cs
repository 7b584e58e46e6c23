using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder084 { internal static bool Invoke(Control control) { return control.Focus(); } internal static bool Apply(Control control) { return control.Focus(); } internal static bool Call(Control control) { return control.Focus(); } } }

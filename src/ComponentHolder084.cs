using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder084 { internal static bool Invoke(Control control) { return control.Focus(); } } }

using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder024 { internal static int Call(Control control) { return control.Left; } } }

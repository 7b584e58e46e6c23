using System.Windows.Forms;
namespace App { internal sealed class ControlsProxy { internal static Control.ControlCollection Invoke(Control control) { return control.Controls; } } }

using System.Windows.Forms;
namespace App { internal sealed class RowHolder { internal static void Call(Control.ControlCollection controls, Control control) { controls.Add(control); } } }

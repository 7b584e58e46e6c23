using System.Windows.Forms;
namespace App { internal sealed class ControlEnabler { internal static void Invoke(Control control, bool value) { control.Enabled = value; } internal static void InvokeOn(Control control, bool value) { control.Enabled = value; } internal static void Call(Control control, bool value) { control.Enabled = value; } } }

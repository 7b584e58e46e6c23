using System.Windows.Forms;
namespace App { internal sealed class SelfHolder08 { internal static void Invoke(Control control, bool value) { control.Visible = value; } internal static void Call(Control control, bool value) { control.Visible = value; } internal static void Apply(Control control, bool value) { control.Visible = value; } } }

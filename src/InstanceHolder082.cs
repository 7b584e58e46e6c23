using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder082 { internal static void Invoke(Control control, bool value) { control.Enabled = value; } } }

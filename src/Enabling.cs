using System.Windows.Forms;
namespace App { internal sealed class Enabling { internal static void Invoke(Control control, bool value) { control.Enabled = value; } } }

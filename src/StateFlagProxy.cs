using System.Windows.Forms;
namespace App { internal sealed class StateFlagProxy { internal static void Invoke(Control control, bool value) { control.Visible = value; } } }

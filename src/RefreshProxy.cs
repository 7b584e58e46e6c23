using System.Windows.Forms;
namespace App { internal sealed class RefreshProxy { internal static void Invoke(Control control) { control.Refresh(); } } }

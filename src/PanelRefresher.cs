using System.Windows.Forms;
namespace App { internal sealed class PanelRefresher { internal static void Invoke(Control control) { control.Refresh(); } } }

using System.Windows.Forms;
namespace App { internal sealed class ControlBinder { internal static void Invoke(ListViewItem item, bool value) { item.Selected = value; } } }

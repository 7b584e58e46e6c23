using System.Windows.Forms;
namespace App { internal sealed class CrosshairOverlay { internal static ListViewItem Invoke(ListView.ListViewItemCollection items, int index) { return items[index]; } } }

using System.Windows.Forms;
namespace App { internal sealed class ItemRangeAdder { internal static void Invoke(ListView.ListViewItemCollection items, ListViewItem[] range) { items.AddRange(range); } } }

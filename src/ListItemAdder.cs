using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class ListItemAdder { internal static void Invoke(List<ListViewItem> items, ListViewItem item) { items.Add(item); } } }

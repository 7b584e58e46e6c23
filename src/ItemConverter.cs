using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class ItemConverter { internal static List<ListViewItem> ToListViewItems(object value) { return (List<ListViewItem>)value; } } }

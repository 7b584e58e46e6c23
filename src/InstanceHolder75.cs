using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder75 { internal static ListViewItem[] Invoke(List<ListViewItem> items) { return items.ToArray(); } } }

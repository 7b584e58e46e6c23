using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class ListCounter { internal static int Invoke(List<ListViewItem> items) { return items.Count; } internal static int Invoke(List<string> list) { return list.Count; } } }

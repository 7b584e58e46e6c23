using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class ItemCounter { internal static int Invoke(List<ListViewItem> items) { return items.Count; } internal static int InvokeOn(List<ListViewItem> items) { return items.Count; } } }

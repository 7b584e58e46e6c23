using System.Collections;
using System.Windows.Forms;
namespace App { internal sealed class SharedHolder029 { internal static void Invoke(ListView list, IComparer sorter) { list.ListViewItemSorter = sorter; } } }

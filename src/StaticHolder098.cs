using System.Windows.Forms;
namespace App { internal sealed class StaticHolder098 { internal static void Invoke(ListView listView, SortOrder order) { listView.Sorting = order; } } }

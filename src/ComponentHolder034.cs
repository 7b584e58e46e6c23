using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder034 { internal static int Invoke(ListView.ListViewItemCollection items) { return items.Count; } } }

using System.Windows.Forms;
namespace App { internal sealed class ItemAccess { internal static ListView.ListViewItemCollection Invoke(ListView listView) { return listView.Items; } } }

using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder078 { internal static void Invoke(ListView listView) { listView.Items.Clear(); } } }

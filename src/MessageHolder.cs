using System.Windows.Forms;
namespace App { internal sealed class MessageHolder { internal static void Invoke(ListView listView) { listView.Sort(); } } }

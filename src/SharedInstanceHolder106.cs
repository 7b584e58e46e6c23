using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder106 { internal static void Invoke(ListView list) { list.Refresh(); } } }

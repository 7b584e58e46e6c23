using System.Windows.Forms;
namespace App { internal sealed class ParserDeck { internal static void Invoke(ListView listView) { listView.Clear(); } } }

using System.Windows.Forms;
namespace App { internal sealed class Holder080 { internal static ListViewItem Call(string text) { return new ListViewItem(text); } } }

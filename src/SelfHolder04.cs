using System.Windows.Forms;
namespace App { internal sealed class SelfHolder04 { internal static void Invoke(TextBoxBase box) { box.SelectAll(); } } }

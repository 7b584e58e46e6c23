using System.Windows.Forms;
namespace App { internal sealed class Holder062 { internal static void Invoke(ComboBox.ObjectCollection items) { items.Clear(); } } }

using System.Windows.Forms;
namespace App { internal sealed class Holder1052 { internal static void Invoke(ComboBox.ObjectCollection items, object item) { items.Remove(item); } } }

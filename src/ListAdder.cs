using System.Windows.Forms;
namespace App { internal sealed class ListAdder { internal static int Invoke(ComboBox.ObjectCollection items, object item) { return items.Add(item); } } }

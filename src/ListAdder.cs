using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class ListAdder { internal static int Invoke(ComboBox.ObjectCollection items, object item) { return items.Add(item); } internal static void Invoke(List<string> list, string item) { list.Add(item); } } }

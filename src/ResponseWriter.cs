using System.Windows.Forms;
namespace App { internal sealed class ResponseWriter { internal static void Invoke(ComboBox.ObjectCollection items, object[] values) { items.AddRange(values); } } }

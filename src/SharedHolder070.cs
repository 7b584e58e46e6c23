using System.Windows.Forms;
namespace App { internal sealed class SharedHolder070 { internal static int Invoke(ComboBox.ObjectCollection items) { return items.Count; } } }

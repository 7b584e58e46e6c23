using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder81 { internal static ComboBox.ObjectCollection Invoke(ComboBox combo) { return combo.Items; } } }

using System.Windows.Forms;
namespace App { internal sealed class ArgumentLength { internal static int Apply(ComboBox combo) { return combo.SelectedIndex; } internal static int Invoke(ComboBox combo) { return combo.SelectedIndex; } } }

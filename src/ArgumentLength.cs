using System.Windows.Forms;
namespace App { internal sealed class ArgumentLength { internal static int Invoke(ComboBox combo) { return combo.Text.Length; } } }

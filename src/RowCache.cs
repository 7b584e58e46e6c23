using System.Windows.Forms;
namespace App { internal sealed class RowCache { internal static void Invoke(ComboBox comboBox, bool value) { comboBox.FormattingEnabled = value; } } }

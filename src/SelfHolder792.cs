using System.Windows.Forms;
namespace App { internal sealed class SelfHolder792 { internal static void Invoke(ComboBox combo, int index) { combo.SelectedIndex = index; } internal static void Apply(ComboBox combo, int index) { combo.SelectedIndex = index; } internal static void Invoke(ListBox list, int index) { list.SelectedIndex = index; } } }

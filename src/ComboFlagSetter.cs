using System.Windows.Forms;
namespace App { internal sealed class ComboFlagSetter { internal static void Invoke(ComboBox comboBox, bool value) { comboBox.IntegralHeight = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder41 { internal static void Invoke(ComboBox comboBox, int value) { comboBox.MaxDropDownItems = value; } } }

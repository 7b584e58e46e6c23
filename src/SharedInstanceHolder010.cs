using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder010 { internal static void Invoke(ComboBox comboBox, System.EventHandler handler) { comboBox.SelectedIndexChanged += handler; } } }

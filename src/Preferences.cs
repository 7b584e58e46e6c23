using System.Windows.Forms;
namespace App { internal sealed class Preferences { internal static void Invoke(ComboBox combo, string text) { combo.Text = text; } } }

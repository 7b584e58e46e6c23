using System.Windows.Forms;
namespace App { internal sealed class PropertyAccessor { internal static string Invoke(Control control) { return control.Text; } } }

using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder1012 { internal static string Invoke(ComboBox combo) { return combo.Text; } internal static string Apply(ComboBox combo) { return combo.Text; } } }

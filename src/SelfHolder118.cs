using System.Windows.Forms;
namespace App { internal sealed class SelfHolder118 { internal static DialogResult Invoke(Form form) { return form.ShowDialog(); } } }

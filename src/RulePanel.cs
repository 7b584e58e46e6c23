using System.Windows.Forms;
namespace App { internal sealed class RulePanel { internal static void Invoke(Form form, bool value) { form.ShowInTaskbar = value; } } }

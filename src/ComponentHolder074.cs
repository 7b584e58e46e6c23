using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder074 { internal static void Invoke(Form form, Form parent) { form.Owner = parent; } } }

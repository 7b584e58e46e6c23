using System.Windows.Forms;
namespace App { internal sealed class FormFlagProxy { internal static void Invoke(Form form, bool value) { form.MaximizeBox = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class FontRegistry { internal static void Invoke(Form form, bool value) { form.ControlBox = value; } } }

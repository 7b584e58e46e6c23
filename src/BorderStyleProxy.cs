using System.Windows.Forms;
namespace App { internal sealed class BorderStyleProxy { internal static void Invoke(Form form, FormBorderStyle style) { form.FormBorderStyle = style; } } }

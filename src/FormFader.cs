using System.Windows.Forms;
namespace App { internal sealed class FormFader { internal static void FadeOut(Form form, bool value) { form.KeyPreview = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder49 { internal static void Invoke(Form form, bool value) { form.MinimizeBox = value; } } }

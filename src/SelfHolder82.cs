using System.Windows.Forms;
namespace App { internal sealed class SelfHolder82 { internal static void InvokeMember(Form form, FormStartPosition value) { form.StartPosition = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class SplashOptions { internal static void Invoke(Form form, bool value) { form.TopMost = value; } internal static void InvokeMember(Form form, bool value) { form.TopMost = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class SelfHolder1232 { internal static int Invoke(Form form) { return (int)form.WindowState; } } }

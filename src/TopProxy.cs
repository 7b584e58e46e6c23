using System.Windows.Forms;
namespace App { internal sealed class TopProxy { internal static void Invoke(Control control, int value) { control.Top = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder138 { internal static void Invoke(Control control, int value) { control.Left = value; } } }

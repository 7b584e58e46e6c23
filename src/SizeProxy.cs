using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class SizeProxy { internal static void Invoke(Control control, Size size) { control.Size = size; } } }

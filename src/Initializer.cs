using System.Windows.Forms;
namespace App { internal sealed class Initializer { internal static void Call(Control control) { control.SuspendLayout(); } } }

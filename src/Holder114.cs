using System.Windows.Forms;
namespace App { internal sealed class Holder114 { internal static bool Invoke(Control control) { return control.InvokeRequired; } } }

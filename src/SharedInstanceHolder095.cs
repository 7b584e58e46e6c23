using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder095 { internal static void Call(Control control) { control.ResumeLayout(); } } }

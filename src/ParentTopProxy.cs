using System.Windows.Forms;
namespace App { internal sealed class ParentTopProxy { internal static int Call(Control control) { return control.Top; } } }

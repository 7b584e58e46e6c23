using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class SelfHolder88 { internal static void CallOn(RichTextBox box, Color color) { box.SelectionColor = color; } internal static void Invoke(Control control, Color color) { control.BackColor = color; } internal static void InvokeOn(Control control, Color color) { control.BackColor = color; } internal static void Call(Control control, Color color) { control.BackColor = color; } } }

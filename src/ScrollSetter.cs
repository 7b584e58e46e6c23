using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class ScrollSetter { internal static void Invoke(RichTextBox box, Color color) { box.SelectionColor = color; } } }

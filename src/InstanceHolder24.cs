using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder24 { internal static void Invoke(RichTextBox box, bool value) { box.WordWrap = value; } } }

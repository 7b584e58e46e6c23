using System.Windows.Forms;
namespace App { internal sealed class RichTextFinder { internal static int Invoke(RichTextBox box, string text, int start, int end, RichTextBoxFinds options) { return box.Find(text, start, end, options); } } }

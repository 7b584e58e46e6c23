using System.Windows.Forms;
namespace App { internal sealed class RtbTextReader { internal static string Call(RichTextBox box) { return box.Text; } } }

using System.Windows.Forms;
namespace App { internal sealed class StaticHolder104 { internal static void Call(RichTextBox box, string text) { box.AppendText(text); } } }

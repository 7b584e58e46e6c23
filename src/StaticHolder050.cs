using System.Windows.Forms;
namespace App { internal sealed class StaticHolder050 { internal static void Invoke(RichTextBox box, int start, int length) { box.Select(start, length); } } }

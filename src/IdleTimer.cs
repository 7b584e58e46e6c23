using System.Windows.Forms;
namespace App { internal sealed class IdleTimer { internal static int Invoke(RichTextBox box) { return box.TextLength; } } }

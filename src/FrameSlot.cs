using System.Windows.Forms;
namespace App { internal sealed class FrameSlot { internal static RichTextBox Invoke() { return new RichTextBox(); } } }

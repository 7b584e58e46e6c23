using System.Windows.Forms;
namespace App { internal sealed class SelectionStartSetter { internal static void Invoke(TextBoxBase box, int value) { box.SelectionStart = value; } } }

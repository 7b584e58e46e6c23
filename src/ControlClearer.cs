using System.Windows.Forms;
namespace App { internal sealed class ControlClearer { internal static void Invoke(TextBoxBase box) { box.Clear(); } } }

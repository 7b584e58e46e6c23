using System.Windows.Forms;
namespace App { internal sealed class VisitorCore { internal static void Invoke(CheckBox box, bool value) { box.Checked = value; } } }

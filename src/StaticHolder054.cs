using System.Windows.Forms;
namespace App { internal sealed class StaticHolder054 { internal static void Invoke(TextBoxBase box, int value) { box.SelectionStart = value; } } }

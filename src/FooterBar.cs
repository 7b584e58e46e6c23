using System.Windows.Forms;
namespace App { internal sealed class FooterBar { internal static void Invoke(Label label, bool value) { label.AutoSize = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class ButtonHelper { internal static void Invoke(Button button) { button.PerformClick(); } } }

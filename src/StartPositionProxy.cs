using System.Windows.Forms;
namespace App { internal sealed class StartPositionProxy { internal static void Invoke(Form form, FormStartPosition position) { form.StartPosition = position; } } }

using System.Windows.Forms;
namespace App { internal sealed class FormatRule { internal static void Invoke(Button button, bool value) { button.UseVisualStyleBackColor = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class LoginForm { internal static void Apply(ToolStripProgressBar bar, int value) { bar.Value = value; } internal static void Invoke(ToolStripProgressBar bar, int value) { bar.Value = value; } internal static void Call(ToolStripProgressBar bar, int value) { bar.Value = value; } } }

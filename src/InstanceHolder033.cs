using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder033 { internal static void Call(ProgressBar bar, int value) { bar.Maximum = value; } } }

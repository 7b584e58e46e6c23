using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder029 { internal static void Call(ProgressBar bar, int value) { bar.Value = value; } } }

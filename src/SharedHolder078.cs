using System.Windows.Forms;
namespace App { internal sealed class SharedHolder078 { internal static void Call(ProgressBar bar, int value) { bar.Minimum = value; } } }

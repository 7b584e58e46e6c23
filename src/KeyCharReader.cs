using System.Windows.Forms;
namespace App { internal sealed class KeyCharReader { internal static char Invoke(KeyPressEventArgs args) { return args.KeyChar; } } }

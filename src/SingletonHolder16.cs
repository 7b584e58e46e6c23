using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder16 { internal static void Invoke(KeyPressEventArgs args, bool value) { args.Handled = value; } } }

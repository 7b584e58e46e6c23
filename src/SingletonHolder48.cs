using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder48 { internal static void Invoke(KeyEventArgs e, bool value) { e.Handled = value; } internal static void InvokeOn(KeyEventArgs e, bool value) { e.Handled = value; } } }

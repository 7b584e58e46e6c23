using System.Windows.Forms;
namespace App { internal sealed class Holder1332 { internal static void Invoke(KeyEventArgs e, bool value) { e.SuppressKeyPress = value; } internal static void InvokeOn(KeyEventArgs e, bool value) { e.SuppressKeyPress = value; } } }

using System.Windows.Forms;
namespace App { internal sealed class KeyHelper { internal static Keys Invoke(KeyEventArgs e) { return e.KeyCode; } internal static Keys InvokeOn(KeyEventArgs e) { return e.KeyCode; } } }

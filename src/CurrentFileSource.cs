using System.Windows.Forms;
namespace App { internal sealed class CurrentFileSource { internal static string Invoke() { return Application.ExecutablePath; } } }

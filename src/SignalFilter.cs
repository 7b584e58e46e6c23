using System.Windows.Forms;
namespace App { internal sealed class SignalFilter { internal static void Invoke(DataGridViewColumn column, int width) { column.Width = width; } } }

using System.Windows.Forms;
namespace App { internal sealed class SelfHolder162 { internal static void Invoke(DataGridViewRow row, int value) { row.Height = value; } } }

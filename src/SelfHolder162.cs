using System.Windows.Forms;
namespace App { internal sealed class SelfHolder162 { internal static void Invoke(DataGridViewRow row, int value) { row.Height = value; } internal static void Call(DataGridViewRow row, int value) { row.Height = value; } } }

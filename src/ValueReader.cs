using System.Windows.Forms;
namespace App { internal sealed class ValueReader { internal static string Invoke(DataGridViewColumn column) { return column.HeaderText; } } }

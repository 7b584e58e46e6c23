using System.Windows.Forms;
namespace App { internal sealed class ColumnHeaderText { internal static string Invoke(DataGridViewColumn column) { return column.HeaderText; } } }

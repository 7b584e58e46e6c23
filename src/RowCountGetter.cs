using System.Windows.Forms;
namespace App { internal sealed class RowCountGetter { internal static int Invoke(DataGridView grid) { return grid.ColumnCount; } internal static int Call(DataGridView grid) { return grid.ColumnCount; } } }

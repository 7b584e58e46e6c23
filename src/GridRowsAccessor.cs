using System.Windows.Forms;
namespace App { internal sealed class GridRowsAccessor { internal static DataGridViewSelectedRowCollection Invoke(DataGridView grid) { return grid.SelectedRows; } } }

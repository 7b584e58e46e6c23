using System.Windows.Forms;
namespace App { internal sealed class ColumnAccessor { internal static DataGridViewRow Invoke(DataGridView grid) { return grid.RowTemplate; } internal static DataGridViewRow Call(DataGridView grid) { return grid.RowTemplate; } } }

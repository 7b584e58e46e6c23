using System.Windows.Forms;
namespace App { internal sealed class GridCellAccessor { internal static DataGridViewCell Invoke(DataGridView grid, int column, int row) { return grid[column, row]; } } }

using System.Windows.Forms;
namespace App { internal sealed class GridCellGetter { internal static DataGridViewCell Invoke(DataGridView grid, int columnIndex, int rowIndex) { return grid[columnIndex, rowIndex]; } } }

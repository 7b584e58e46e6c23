using System.Windows.Forms;
namespace App { internal sealed class CellGetter { internal static DataGridViewCell Invoke(DataGridView grid, int columnIndex, int rowIndex) { return grid[columnIndex, rowIndex]; } } }

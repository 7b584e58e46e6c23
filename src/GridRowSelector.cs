using System.Windows.Forms;
namespace App { internal sealed class GridRowSelector { internal static void Invoke(DataGridView grid, int rowIndex) { grid.FirstDisplayedScrollingRowIndex = rowIndex; } } }

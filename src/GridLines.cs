using System.Windows.Forms;
namespace App { internal sealed class GridLines { internal static int Invoke(DataGridView grid) { return grid.FirstDisplayedScrollingRowIndex; } } }

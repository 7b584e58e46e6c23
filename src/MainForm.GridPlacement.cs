using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The same as SelectCell, under the name the archive listing uses once its columns are
        // laid out.
        private void AdjustGridSize(DataGridView grid, DataGridViewCellEventArgs cell)
        {
            SelectCell(grid, new Point(cell.ColumnIndex, cell.RowIndex));
        }

        // The same as SelectCell, under the name LoadContext3 uses for the loader's current page.
        private void PlaceControl(DataGridView grid, DataGridViewCellEventArgs cell)
        {
            SelectCell(grid, new Point(cell.ColumnIndex, cell.RowIndex));
        }
    }
}

using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The instance query of a WMI class into the data grid (MainForm.QueryState2.WmiClassInstances).
        private sealed partial class QueryState2
        {
            public MainForm Host;
            public ConnectionInfo Connection;
            public TreeNode ParentNode;
            public string FilterText;
            public DataTable Table;
            public DataGridView Grid;
            public Task<int> LoadTask;
            public int Index;
            public CancellationToken CancelToken;
        }

        // Selects the grid's cell at the column (X) and row (Y).
        private void SelectCell(DataGridView grid, Point cell)
        {
            grid.CurrentCell = grid[cell.X, cell.Y];
        }
    }
}

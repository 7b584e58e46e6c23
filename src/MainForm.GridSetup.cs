using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The local accounts scan (MainForm.LocalUsersAndKnownFolders StartScan3): its table, the row being filled, the
        // grid it binds to and its task.
        private sealed partial class GridSetup
        {
            public MainForm Owner;
            public int RowCount;
            public int RowIndex;
            public DataTable Table;
            public DataRow Row;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
        }
    }
}

using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>The fields that Populate reads: the form, the load and its table, the grid.</summary>
        private sealed partial class LoadContext3
        {
            public MainForm HostForm;

            public Task<int> LoadTask;

            public DataTable SourceTable;

            public DataGridView ViewGrid;

            public int RowCount;
        }
    }
}

using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        private sealed partial class SearchState2
        {
            public MainForm Owner;
            public Task<int> CountTask;
            public DataTable ResultTable;
            public DataGridView Grid;
        }
    }
}

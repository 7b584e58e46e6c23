using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The domain controllers of a domain (LoadData, MainForm.137): the domain, the table and
        // grid they go to. MainForm.136, which is not built yet, declares these fields too; when
        // it comes in, this file goes.
        private sealed partial class LoadContext6
        {
            public int rowCount;
            public int rowNumber;
            public DataTable domainTable;
            public DataGridView grid;
            public CancellationToken cancelToken;
            public Task<int> loadTask;
            public MainForm owner;
            public string domainName;
        }
    }
}

using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The device query's state (MainForm.DeviceQuery.PopulateGrid, MainForm.DeviceQuery.MessageLabel UpdateView and
        // LoadTask): the window it reports to, the count task whose status picks the path, the
        // table it binds to its grid and the rows found.
        private sealed partial class DeviceQuery
        {
            public MainForm OwnerForm;
            public DataGridView ResultGrid;
            public Task<int> CountTask;
            public DataTable ResultTable;
            public int ResultCount;
            public string FilterText;
        }
    }
}

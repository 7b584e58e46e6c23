using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm
    {
        // The installed-programs scan (Program.2 CollectInstalledPrograms): the registry place it
        // reads, what it found, and the grid the table goes to. MainForm.68, which is not built
        // yet, declares these fields too; when it comes in, this file goes.
        private sealed partial class LoadContext
        {
            public MainForm Owner;
            public string SearchText;
            public RegistryView RegistryScope;
            public Dictionary<string, string> ServiceDisplayNames = new Dictionary<string, string>();
            public List<string> LogLines = new List<string>();
            public DataTable ResultTable;
            public DataGridView Grid;
            public Task<int> CountTask;
            public int RowCount;
        }
    }
}

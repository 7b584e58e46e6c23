using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The import of an event log that the helper program exports to XML (ExecuteImport): what
        /// to export, the file it is read from, the icons of the entry levels, and the table and
        /// grid it goes to.
        /// </summary>
        private sealed partial class FormState
        {
            public string ComputerName;
            public string LogName;
            public string SheetName;
            public string ExtraOptions;
            public string DisplayTitle;
            public DataSet ImportedData;
            public DataTable Table;
            public DataGridView Grid;
            public Bitmap ErrorIcon;
            public Bitmap ErrorIcon2;
            public Bitmap WarningIcon;
            public Bitmap AuditSuccessIcon;
            public Bitmap AuditFailureIcon;
            public Bitmap DefaultIcon;
            public CancellationToken CancelToken;
            public Task<int> ImportTask;

            /// <summary>Shows the imported rows in the grid once the import has run to its end.</summary>
            public void ShowImportedRows()
            {
                Grid.DataSource = Table;
            }
        }
    }
}

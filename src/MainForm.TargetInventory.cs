using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The terms that the network report highlights after the adapters' addresses: this
        /// computer's own addresses, as text.
        /// </summary>
        private string[] BuildLines()
        {
            return Array.ConvertAll(System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()), address => address.ToString());
        }

        // The same as SelectCell, under the name the installed-updates grid uses.
        private void ResizeToGrid(DataGridView grid, System.Drawing.Size cell)
        {
            SelectCell(grid, new System.Drawing.Point(cell.Width, cell.Height));
        }

        private sealed partial class GridSearchState
        {
            public StringBuilder LineBuffer;
            public int EndLine;
            public List<string> ItemNames;
            public int ItemIndex;
            public RichTextBox OutputBox;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
        }

        private sealed partial class PageLoadContext
        {
            public string Query;
            public string[] StatusNames;
            public string[] TypeNames;
            public string Addresses;
        }
        private sealed partial class QueryState
        {
            public int RowCount;
            public string StatusText;
            public string ConnectionScope;
            public string QueryText;
            public string QueryLanguage;
            public System.Management.EnumerationOptions Options;
            public DataTable Table;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;

            // The access-error notice, as the other workers show it.
            private void UpdateMessageLabel()
            {
                Holder1132.Invoke(Owner.messageLabel, ReadyMessages.Call());
                ControlTextSetter.Invoke(Owner.messageLabel, ResourceStrings.GetKey(404864));
            }
        }

        private sealed partial class FormLoadHelper
        {
            public string Host;
            public string ClassName;
            public string Filter;
            public int TotalCount;
            public int RowIndex;
            public DataTable Table;
            public CancellationToken Cancellation;
        }

        private sealed partial class RefreshContext
        {
            public string Host;
            public string UserName;
            public string Domain;
            public string ServerName;
            public int RecordCount;
            public StringBuilder Report;
            public RichTextBox OutputBox;
            public CancellationToken CancelToken;
            public Task<int> Task;
            public MainForm Owner;
        }

        private sealed partial class ExportScope
        {
            public int RecordCount;
            public int RowOrdinal;
            public string FilterText;
            public DataTable ResultTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm HostForm;
        }

        private sealed partial class LoadState4
        {
            public MainForm Owner;
        }

        private sealed partial class LoadContext7
        {
            public int RowCount;
            public DataTable Table;
            public DataGridView Grid;
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The agent query of StartQuery: runs the WMI query on the host in the background, one
        /// table row per object, and binds the table to the grid when it has run.
        /// </summary>
        private sealed class QueryContext
        {
            public bool AsyncFlag;
            public MainForm Owner;
            public string HostName;
            public int TotalCount;
            public int RowNumber;
            public string Query;
            public Bitmap RowIcon;
            public string StatusText;
            public string ScopePath;
            public DataTable ResultTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public System.Text.StringBuilder StartedAt;
            public Task<int> QueryTask;

            // Each object gives a row: the running number, the icon, and the object's values for
            // the columns named like its properties.
            public int RunQuery()
            {
                using (var searcher = new ManagementObjectSearcher(new ManagementScope(ScopePath), new ObjectQuery(Query)))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        CancelToken.ThrowIfCancellationRequested();
                        DataRow row = ResultTable.NewRow();
                        row[0] = ++RowNumber;
                        row[1] = RowIcon;
                        foreach (PropertyData property in item.Properties)
                        {
                            if (ResultTable.Columns.Contains(property.Name))
                            {
                                row[property.Name] = Convert.ToString(property.Value);
                            }
                        }
                        ResultTable.Rows.Add(row);
                        TotalCount++;
                    }
                }
                return TotalCount;
            }

            // The grid shows the table and the window leaves its loading state.
            public void OnQueryCompleted()
            {
                Owner.cancellationSource = null;
                Owner.Progress.IsBusy = false;
                Owner.Progress.Enabled = false;
                Owner.Bindings = new BindingSource { DataSource = ResultTable };
                Grid.DataSource = Owner.Bindings;
                Owner.navigator2.BindingSource = Owner.Bindings;
                Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(TotalCount);
                Owner.loadButton.Enabled = true;
            }
        }
    }
}

using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The site-server grids of disks, processes, inventory and usage
    /// (MainForm.SiteResultsForTypedName, .SiteDisksAndProcesses, .SiteInventoryAndUsage,
    /// .SiteInventoryReport, .FoundComputerLogicalDisks, .ScheduledObjects,
    /// .LoadContext14.ObjectScheduleReport, .TypedNameResultsGrid, .TypedNameResultsMessage,
    /// .ProcessRows, .SiteServerUsage, .LogicalDisksGrid, DiskCollector): the workers' fields, the
    /// background fills that nothing else writes, and the starter of the per-object schedule report
    /// (LoadContext14).
    /// </summary>
    public sealed partial class MainForm
    {
        // The notice that a site-server load is still running, as for the other loads.
        private void ShowInfoLabel11()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel15()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel16()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel17()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel18()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel19()
        {
            ShowInfoLabel20();
        }

        // The object pages (LoadPages) only clear the status message while a load runs.
        private void ClearStatusMessage()
        {
            messageLabel.Text = "";
        }

        /// <summary>
        /// Adds one row to the table per object of the query result: the first column gets the
        /// running number (after the prefix text 2774, as the other grids number their rows), a
        /// Bitmap column the icon, and every other column the object's property of the same name.
        /// Returns false when the token was cancelled before all rows were added.
        /// </summary>
        private static bool FillRows(ManagementObjectCollection results, DataTable table, ref int rowNumber, Bitmap icon, CancellationToken token)
        {
            foreach (ManagementObject item in results)
            {
                if (token.IsCancellationRequested)
                {
                    return false;
                }
                DataRow row = table.NewRow();
                row[0] = string.Concat(ResourceStrings.GetKey(2774), ++rowNumber);
                for (int index = 1; index < table.Columns.Count; index++)
                {
                    DataColumn column = table.Columns[index];
                    if (column.DataType == typeof(Bitmap))
                    {
                        row[column] = (object)icon ?? DBNull.Value;
                        continue;
                    }
                    object value = null;
                    foreach (PropertyData property in item.Properties)
                    {
                        if (property.Name == column.ColumnName)
                        {
                            value = property.Value;
                        }
                    }
                    if (value == null)
                    {
                        continue;
                    }
                    try
                    {
                        row[column] = value;
                    }
                    catch (ArgumentException)
                    {
                        row[column] = Convert.ToString(value);
                    }
                }
                table.Rows.Add(row);
            }
            return true;
        }

        /// <summary>
        /// The per-object schedule report: the objects that the query in the query text box
        /// returns on the server in the server box (site namespace from the query box), written
        /// by LoadContext14.BuildReport into the output box.
        /// </summary>
        private void ReportObjectSchedules()
        {
            if (!BeginInventoryLoad())
            {
                return;
            }
            LoadContext14 context = new LoadContext14();
            context.Owner = this;
            context.OutputBox = OutputBox;
            context.Buffer = new StringBuilder();
            context.Prefix = serverBox.Text;
            context.Suffix = ResourceStrings.GetKey(99114) + queryBox.Text;
            context.Title = queryTextBox.Text;
            context.IsRunning = true;
            OutputBox.Clear();
            messageLabel.Text = ResourceStrings.GetKey(103077);
            Progress.Active = true;
            Progress.StartTime = DateTime.Now;
            context.Cancellation = cancellationSource.Token;
            context.PendingTask = StartInventoryWorker(context.BuildReport, context.ShowReport);
        }

        private sealed partial class LoadContext14
        {
            /// <summary>Shows the built report in the output box once BuildReport has run.</summary>
            public void ShowReport()
            {
                IsRunning = false;
                Owner.Progress.Active = false;
                Owner.cancellationSource = Holder44.TokenSource;
                if (Owner.messageLabel.Text == ResourceStrings.GetKey(103077))
                {
                    Owner.messageLabel.Text = "";
                }
                OutputBox.Text = Buffer.ToString();
                Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(LineCount);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }
        }

        private sealed partial class FormLoader
        {
            public MainForm Owner;
            public int PageSize;
            public int PageIndex;
            public int RowCount;
            public string ComputerName;
            public string Namespace;
            public string FilterText;
            public DataTable ResultTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public EnumerationOptions EnumOptions;
            public Task<int> LoadTask;

            /// <summary>
            /// Runs the query and fills ResultTable; returns the rows in it (Initialize reads the
            /// task's status, not this count).
            /// </summary>
            public int LoadRows()
            {
                ManagementObjectCollection results = LicenseManager.QueryWmi(ComputerName, Namespace, FilterText, EnumOptions);
                if (results != null && !CancelToken.IsCancellationRequested)
                {
                    PageSize = results.Count;
                    FillRows(results, ResultTable, ref PageIndex, null, CancelToken);
                }
                return ResultTable.Rows.Count;
            }
        }

        private sealed partial class DiskCollector
        {
            public MainForm Owner;
            public int DiskCount;
            public int RowIndex;
            public string MediaDescription;
            public string Scope9;
            public string ClassName;
            public string PropertyList;
            public DataTable PageTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
        }

        private sealed partial class LoadPageContext
        {
            /// <summary>Shows the filled table in the result grid once FillTable has run.</summary>
            public void BindGrid()
            {
                Owner.CompleteGridLoad(PageTable, Grid);
                RowCount = Grid.Rows.Count;
            }
        }

        private sealed partial class InventoryCollector
        {
            public MainForm Host;
            public int ItemCount;
            public int RowCounter;
            public string CellText;
            public string SearchText;
            public string WmiQuery;
            public string WmiFilter;
            public DataTable PageData;
            public DataGridView GridView;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;

            /// <summary>Shows the filled table in the result grid once FillReport has run.</summary>
            public void LoadPageData()
            {
                Host.CompleteGridLoad(PageData, GridView);
                ItemCount = GridView.Rows.Count;
            }
        }

        private sealed partial class LoadRequest
        {
            public MainForm Host;
            public int RowCount;
            public int PageIndex;
            public string Filter;
            public string ClassName;
            public string QueryText;
            public DataTable PageData;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
        }

        private sealed partial class GridLoadState
        {
            /// <summary>
            /// Runs the query and fills ResultTable, the status icon in the icon column; returns
            /// the rows in it (LoadResults reads the task's status, not this count).
            /// </summary>
            public int LoadRows()
            {
                ManagementObjectCollection results = LicenseManager.QueryWmi(FilterText, WmiQuery, WmiClassPath, Options);
                if (results != null && !CancelToken.IsCancellationRequested)
                {
                    RowCount = results.Count;
                    FillRows(results, ResultTable, ref RowCount2, StatusIcon, CancelToken);
                }
                return ResultTable.Rows.Count;
            }
        }

        private sealed partial class LoadContext12
        {
            public MainForm Owner;
            public int RowCount;
            public int RowNumber;
            public string ServerName;
            public string UserName;
            public string Password;
            public DataTable ResultTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;

            /// <summary>
            /// Runs the query and fills ResultTable; returns the state that LoadData compares:
            /// 107772 when the query gave nothing, 107792 when cancelled, 107804 when filled.
            /// </summary>
            public int Run()
            {
                ManagementObjectCollection results = LicenseManager.QueryWmi(ServerName, UserName, Password);
                if (CancelToken.IsCancellationRequested)
                {
                    return Constants.GetResourceId(107792);
                }
                if (results == null)
                {
                    return Constants.GetResourceId(107772);
                }
                RowCount = results.Count;
                return FillRows(results, ResultTable, ref RowNumber, null, CancelToken)
                    ? Constants.GetResourceId(107804)
                    : Constants.GetResourceId(107792);
            }
        }
    }
}

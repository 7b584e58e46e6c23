using System;
using System.Data;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The main-menu item that holds the site-server grid jobs.
        private System.Windows.Forms.ToolStripMenuItem siteServerMenuItem;

        // The notice that a site-server load is still running, as for the other loads.
        private void ShowInfoLabel03()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel04()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel05()
        {
            ShowInfoLabel20();
        }

        private void ShowInfoLabel07()
        {
            ShowInfoLabel20();
        }

        /// <summary>
        /// The computer that a site-server grid is about: the value in the given column of the
        /// current row of the result grid; "" when there is no current row or no such column.
        /// </summary>
        private string GetComputerNameOrIP(string columnName)
        {
            DataGridViewRow row = resultsGrid3.CurrentRow;
            if (row == null || !resultsGrid3.Columns.Contains(columnName))
            {
                return "";
            }
            return Convert.ToString(row.Cells[columnName].Value).Trim();
        }

        /// <summary>The program's user setting of that name (null when there is no such setting).</summary>
        private string ReadSetting(string name)
        {
            if (Properties.Settings.Default.Properties[name] == null)
            {
                return null;
            }
            return Convert.ToString(Properties.Settings.Default[name]);
        }

        /// <summary>The text of the document at the path, for the document viewer.</summary>
        private StringBuilder BuildReport(string path)
        {
            return new StringBuilder(File.ReadAllText(path));
        }

        /// <summary>
        /// Ends a site-server grid load on the window's thread: the busy indicator stops, the
        /// load's cancellation source is released, the loading notice is cleared (as the code's
        /// own success steps clear it, MainForm.DriveQueryState.BindDrivesGrid and
        /// .TypedNameResultsGrid), and the table
        /// is bound to the grid and the navigator, with the row count in the status label.
        /// </summary>
        private void CompleteGridLoad(DataTable table, DataGridView grid)
        {
            Progress.Active = false;
            cancellationSource = Holder44.TokenSource;
            messageLabel.Text = "";
            Bindings = new BindingSource();
            Bindings.DataSource = table;
            grid.DataSource = Bindings;
            navigator2.BindingSource = Bindings;
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(grid.Rows.Count);
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
        }

        private sealed partial class DriveQueryState
        {
            /// <summary>
            /// Fills ResultTable from the volume query, as DriveScanState.RefreshDrives does for the
            /// same fields under its names.
            /// </summary>
            public int FillDriveTable()
            {
                DriveScanState scan = new DriveScanState();
                scan.Owner = Owner;
                scan.RowCount = TotalCount;
                scan.RowCount2 = RowCount;
                scan.MachineName = ComputerName;
                scan.UserName = UserName;
                scan.Scope4 = Scope8;
                scan.DriveType = DriveType;
                scan.DriveIcon = Icon;
                scan.DisplayName = DisplayName;
                scan.Aliases = RawData;
                scan.FreeSpace = Capacity;
                scan.LastFreeSpace = LastCapacity;
                scan.FileSystem = SizeText;
                scan.ClassName = QueryFilter;
                scan.PageTable = ResultTable;
                scan.PageGrid = Grid;
                scan.CancelToken = CancelToken;
                scan.EnumOptions = Options;
                return scan.RefreshDrives();
            }
        }

        private sealed partial class DriveScanState
        {
            public MainForm Owner;
            public int RowCount;
            public int RowCount2;
            public string MachineName;
            public string UserName;
            public System.Management.ManagementScope Scope4;
            public uint DriveType;
            public System.Drawing.Bitmap DriveIcon;
            public string DisplayName;
            public string[] Aliases;
            public long FreeSpace;
            public long LastFreeSpace;
            public string FileSystem;
            public string ClassName;
            public DataTable PageTable;
            public DataGridView PageGrid;
            public System.Threading.CancellationToken CancelToken;
            public System.Management.EnumerationOptions EnumOptions;
            public Task<int> LoadTask;
        }

        private sealed partial class FillTableWorker
        {
            /// <summary>Shows the filled table in the result grid once FillTable has run.</summary>
            public void InitializeGrid()
            {
                Owner.CompleteGridLoad(ResultTable, ResultGrid);
                RowCount = ResultGrid.Rows.Count;
            }
        }

        private sealed partial class FormContext
        {
            /// <summary>Shows the filled table in the result grid once LoadWmiData has run.</summary>
            public void ExecuteLoad()
            {
                Owner.CompleteGridLoad(ResultTable, GridView);
                RowCount = GridView.Rows.Count;
            }
        }

        private sealed partial class DriveQuery
        {
            /// <summary>Shows the filled drive table in the result grid once LoadDrives has run.</summary>
            public void OnLoadCompleted()
            {
                Owner.CompleteGridLoad(DriveTable, GridView);
                RowCount = GridView.Rows.Count;
            }

            // The access-error notice, as the other workers show it.
            private void ShowPlaceholder()
            {
                Holder1132.Invoke(Owner.messageLabel, ReadyMessages.Call());
                ControlTextSetter.Invoke(Owner.messageLabel, ResourceStrings.GetKey(404864));
            }
        }
    }
}

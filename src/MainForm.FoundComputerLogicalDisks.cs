/*
 * Starts a background load of query results about one host into a results grid. A load already in
 * progress only triggers an info message. Search mode zero hands off to RunSearch2. Otherwise the
 * method resolves the host name, resets the toolbar, status and progress controls, and packs
 * everything the worker needs into one GridLoadState: the query text, class path, an empty result
 * table, the target grid, enumeration options and a cancellation token. It then runs
 * state.LoadRows as a task and hands that task and state.LoadResults to
 * TaskRunner2.ContinueOnSuccess.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace App
{
    public sealed partial class MainForm : Form
    {
        private void RefreshResults3()
        {
            var state = new GridLoadState();
            state.Owner = this;
            if (cancellationSource != null) //If a task is currently running in the background
            {
                // The message label is updated through BeginInvoke, and the method returns so a
                // second load cannot start over the running one.
                messageLabel.BeginInvoke(new Action(ShowInfoLabel19));
                return;
            }
            string MycomputerName = "";
            // Mode zero uses the other search path and builds none of the state below.
            if (searchMode == 0)
            {
                RunSearch2();
                return;
            }
            MycomputerName = searchMode != 0 ? hostName : "";
            // A blank host name ends the method before any control or field is changed, so
            // cancellationSource stays null.
            if (MycomputerName == "") return;
            state.Name = MycomputerName;
            // state.Name keeps the host name as entered, while the local variable takes the
            // resolved value used for the class path.
            MycomputerName = QueryInstanceValue(state.Name);
            MycomputerName = MycomputerName.Replace(ResourceStrings.GetKey(2732), ResourceStrings.GetKey(740));
            pageSelector.Visible = Constants.GetResourceId(37588) != 0;
            filterPanel3.Visible = Constants.GetResourceId(37592) != 0;
            footerPanel4.Visible = Constants.GetResourceId(37596) != 0;
            state.RowCount = Constants.GetResourceId(37600);
            state.RowCount2 = Constants.GetResourceId(37604);
            state.DriveTypeName = "";
            state.SizeGb = Constants.GetValue(37608);
            // The filter text and query are read from the text boxes here, on the UI thread, so
            // the background task does not touch those controls.
            state.FilterText = serverBox.Text;
            string query = queryBox.Text;
            state.WmiQuery = ResourceStrings.GetKey(99114) + query;
            state.WmiClassPath = ResourceStrings.GetKey(134083) + MycomputerName;
            state.StatusCode = (uint)Constants.GetResourceId(37616);
            state.SectorSize = (uint)Constants.GetResourceId(37620);
            state.StatusIcon = IconBitmapHolder.Icon;
            state.Label = "";
            // Each slot assigned below is set to an empty string, so those entries in state.Fields
            // start as "" rather than null.
            string[] filenames = new string[Constants.GetResourceId(37624)];
            filenames[Constants.GetResourceId(37628)] = "";
            filenames[Constants.GetResourceId(37632)] = "";
            filenames[Constants.GetResourceId(37636)] = "";
            filenames[Constants.GetResourceId(37640)] = "";
            filenames[Constants.GetResourceId(37644)] = "";
            filenames[Constants.GetResourceId(37648)] = "";
            filenames[Constants.GetResourceId(37652)] = "";
            filenames[Constants.GetResourceId(37656)] = "";
            filenames[Constants.GetResourceId(37660)] = "";
            filenames[Constants.GetResourceId(37664)] = "";
            filenames[Constants.GetResourceId(37668)] = "";
            filenames[Constants.GetResourceId(37672)] = "";
            filenames[Constants.GetResourceId(37676)] = "";
            state.Fields = filenames;
            // The result table and its column schema are built before the task starts and are
            // reached through state.ResultTable.
            DataTable MyDataTable = new DataTable();
            state.ResultTable = MyDataTable;
            MyDataTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(3070), typeof(Bitmap));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(134441), typeof(string));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(134458), typeof(string));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(99903), typeof(string));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(98675), typeof(string));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(134479), Type.GetTypeFromHandle(CimTypeMapping5.GetTypeHandle()));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(134504), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
            MyDataTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            state.ResultGrid = resultsGrid3;
            // Old columns are removed so a previous result layout does not remain on the grid.
            state.ResultGrid.Columns.Clear();
            FilterText2 = "";
            state.ResultGrid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37680);
            ExecutionTimer.RestartTimer();
            loadButton.Visible = Constants.GetResourceId(37684) != 0;
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(134525), Color.PaleGreen);
            messageLabel.BackColor = Color.PaleGreen;
            messageLabel.Text = ResourceStrings.GetKey(103077);
            Progress.IsVisible = Constants.GetResourceId(37688) != 0;
            Progress.StartTime = DateTime.Now;
            Progress.Enabled = Constants.GetResourceId(37692) != 0;
            Progress.Start(Constants.GetResourceId(37696));
            // A non-null cancellationSource is the busy flag tested at the top of this method. It
            // is set only here, after every early return.
            cancellationSource = new CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;
            var runner = new TaskRunner2();
            var options = new EnumerationOptions();
            options.ReturnImmediately = Constants.GetResourceId(37700) != 0;
            options.Rewindable = Constants.GetResourceId(37704) != 0;
            options.EnsureLocatable = Constants.GetResourceId(37708) != 0;
            state.Options = options;
            // The token is also passed to StartNew, so a cancellation requested before the task is
            // scheduled keeps LoadRows from running.
            state.LoadTask = Task.Factory.StartNew<int>(state.LoadRows, state.CancelToken);
            runner.ContinueOnSuccess(state.LoadTask, state.LoadResults);
        }

    }
}

/*
 * Starts work against a target host chosen on the form, either as a background query into a grid
 * or as output written to a rich text box. Both methods pick the host the same way: hostName when
 * searchMode is nonzero, otherwise the selected item's text, but only when it matches
 * AppSettings.CurrentLabel. If neither applies, they return and change nothing. StartQuery builds
 * a QueryContext holding the host, scope, an empty five-column table, the grid and a cancellation
 * token, then runs the context's RunQuery on a task with OnQueryCompleted chained after it.
 */
using System;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Returns as soon as the task is started, without waiting for it; AsyncFlag is only stored
        /// on the context for its own methods.
        /// </summary>
        public void StartQuery(bool AsyncFlag)
        {
            string Address;
            TaskRunner2 Runner;
            MainForm.QueryContext WmiQueryObject = new MainForm.QueryContext();
            WmiQueryObject.AsyncFlag = AsyncFlag;
            WmiQueryObject.Owner = this;
            // A nonzero searchMode with an empty hostName also falls through to the selected-item
            // check below.
            Address = this.searchMode != 0 ? this.hostName : "";
            if (Address == "")
            {
                // The comparison mode comes from a constant cast to StringComparison; on a
                // mismatch the method returns before any grid, status or progress state is reset.
                if (string.Equals(this.selectedItem.Text, AppSettings.CurrentLabel, (StringComparison)Constants.GetResourceId(35884)))
                {
                    Address = AppSettings.CurrentLabel;
                }
                else
                {
                    return;
                }
            }
            WmiQueryObject.HostName = Address;
            WmiQueryObject.TotalCount = Constants.GetResourceId(35888);
            WmiQueryObject.RowNumber = Constants.GetResourceId(35892);
            WmiQueryObject.Query = String.Concat(ResourceStrings.GetKey(123136).ToString(), ResourceStrings.GetKey(123149));
            WmiQueryObject.RowIcon = IconBitmapHolder.Icon;
            WmiQueryObject.StatusText = "";
            // When the host differs from AppSettings.BaseTitle, the scope is the host wrapped
            // between two resource strings; otherwise a single fixed resource path is used.
            WmiQueryObject.ScopePath = WmiQueryObject.HostName != AppSettings.BaseTitle ? String.Concat(ResourceStrings.GetKey(740), WmiQueryObject.HostName, ResourceStrings.GetKey(123223)) : ResourceStrings.GetKey(123158);
            WmiQueryObject.ResultTable = new DataTable();
            // Four columns share the type named by one resource string; only the second uses the
            // type handle from BitmapTypeHandle. The table is attached to the context before the
            // task starts.
            DataColumn SS_JobDateTime_Column = WmiQueryObject.ResultTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            DataColumn Name_Column = WmiQueryObject.ResultTable.Columns.Add(ResourceStrings.GetKey(3070), Type.GetTypeFromHandle(BitmapTypeHandle.GetBitmapHandle()));
            DataColumn Address_Column = WmiQueryObject.ResultTable.Columns.Add(ResourceStrings.GetKey(9518), Type.GetType(ResourceStrings.GetKey(6594)));
            DataColumn WcmCmd_Column = WmiQueryObject.ResultTable.Columns.Add(ResourceStrings.GetKey(10934), Type.GetType(ResourceStrings.GetKey(6594)));
            DataColumn SSQuery_Column = WmiQueryObject.ResultTable.Columns.Add(ResourceStrings.GetKey(123290), Type.GetType(ResourceStrings.GetKey(6594)));
            // A fresh PageSource replaces any previous Loader before paging is refreshed.
            this.Loader = new MainForm.PageSource();
            this.Loader.RefreshPaging();
            this.ConfigureToolbar();
            WmiQueryObject.Grid = this.resultsGrid3;
            WmiQueryObject.Grid.Columns.Clear();
            this.FilterText2 = "";
            WmiQueryObject.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(35896);
            // The timer is restarted before the task is created, so the elapsed time covers the
            // whole run.
            ExecutionTimer.RestartTimer();
            this.loadButton.Enabled = Constants.GetResourceId(35900) != 0;
            this.statusLabel3.Text = "";
            this.SetStatusText(ResourceStrings.GetKey(123315), ColorFactory.Get());
            this.messageLabel.ForeColor = ColorFactory.Get();
            this.messageLabel.Text = ResourceStrings.GetKey(103077);
            this.Progress.IsBusy = Constants.GetResourceId(35904) != 0;
            this.Progress.StartedAt = InstanceHolder55.Get();
            this.Progress.Enabled = Constants.GetResourceId(35908) != 0;
            this.Progress.Start(Constants.GetResourceId(35912));
            // Each call replaces the field with a new source. Its token goes to both the context
            // and StartNew, so a token already cancelled before scheduling ends the task as
            // cancelled without running RunQuery.
            this.cancellationSource = new CancellationTokenSource();
            WmiQueryObject.CancelToken = this.cancellationSource.Token;
            Runner = new TaskRunner2();
            WmiQueryObject.StartedAt = ExplorerSlot121.Get();
            WmiQueryObject.QueryTask = Task.Factory.StartNew<int>(new Func<int>(WmiQueryObject.RunQuery), WmiQueryObject.CancelToken);
            // The continuation task is kept only in a local, so nothing here observes its outcome.
            Task Result = Runner.ContinueOnSuccess<int>(WmiQueryObject.QueryTask, new Action(WmiQueryObject.OnQueryCompleted));
        }
        /// <summary>
        /// Uses the same host resolution as StartQuery; AsyncFlag selects between reading a
        /// file-backed monitor plus two WMI method calls, and a one-off WMI query.
        /// </summary>
        private void RenderOutput(bool AsyncFlag)
        {
            string Address = this.searchMode != 0 ? this.hostName : "";
            if (Address == "")
            {
                if (string.Equals(this.selectedItem.Text, AppSettings.CurrentLabel, (StringComparison)Constants.GetResourceId(35916)))
                {
                    Address = AppSettings.CurrentLabel;
                }
                else
                {
                    return;
                }
            }
            string WcmAddress = Address;
            RichTextBox _RichTextBox = this.outputBox3;
            this.statusLabel3.Text = "";
            _RichTextBox.Clear();
            if (AsyncFlag)
            {
                string Token = ResourceStrings.GetKey(123414);
                // Despite its name this holds a file path, built around the host when it differs
                // from BaseTitle, or as a local path otherwise.
                string Namespace = WcmAddress != AppSettings.BaseTitle ? String.Concat(ResourceStrings.GetKey(740), WcmAddress, ResourceStrings.GetKey(123487), Token) : String.Concat(ResourceStrings.GetKey(72505), Token);
                // A missing file aborts before colours, labels, the worker or WMI are touched, and
                // also skips the focus handling at the end.
                if (!File.Exists(Namespace))
                {
                    MessageBox.Show(ResourceStrings.GetKey(123496));
                    return;
                }
                _RichTextBox.BackColor = this.HighlightColor;
                _RichTextBox.ForeColor = SelfHolder392.Get();
                this.messageLabel.Text = ResourceStrings.GetKey(123555);
                this.detailsGroup3.Text = String.Concat(ResourceStrings.GetKey(123590), WcmAddress);
                // The old worker is stopped first because overwriting the field would otherwise
                // leave it running with no reference to it.
                if (this.activeWorker != null)
                {
                    this.activeWorker.Stop();
                }
                this.activeWorker = new MainForm.LogMonitor(Namespace, ResourceStrings.GetKey(123738), _RichTextBox, this.Progress);
                try
                {
                    ManagementScope Scope = new ManagementScope(String.Concat(ResourceStrings.GetKey(123747), WcmAddress));
                    ManagementClass Class = new ManagementClass(Scope.Path.Path, ResourceStrings.GetKey(114730), ClassGetOptions.Default);
                    // The same parameter object is reused for both invocations, with only one
                    // property changed between them; neither result is inspected. If the first
                    // call throws, the second is skipped and the exception text is shown.
                    ManagementBaseObject InParams = Class.GetMethodParameters(ResourceStrings.GetKey(123776));
                    InParams[ResourceStrings.GetKey(123807)] = ResourceStrings.GetKey(123830);
                    ManagementBaseObject OutParams = Class.InvokeMethod(ResourceStrings.GetKey(123776), InParams, InvokeOptions.Default);
                    InParams[ResourceStrings.GetKey(123807)] = ResourceStrings.GetKey(123907);
                    ManagementBaseObject SecondOutParams = Class.InvokeMethod(ResourceStrings.GetKey(123776), InParams, InvokeOptions.Default);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Concat(ResourceStrings.GetKey(123984), ex));
                }
            }
            else
            {
                try
                {
                    ManagementObjectCollection _ManagementObjectCollection = LicenseManager.QueryWmi(WcmAddress, ResourceStrings.GetKey(124043), ResourceStrings.GetKey(124070), Constants.GetResourceId(35920) != 0);
                    String OperatingSystem = "";
                    // When several objects carry the property, only the last one's formatted date
                    // survives; if none do, the string stays empty.
                    foreach (ManagementObject Moe in _ManagementObjectCollection)
                    {
                        if (Moe[ResourceStrings.GetKey(124330)] != null)
                        {
                            // ManagementDateTimeConverter expects a DMTF datetime string and
                            // throws on a malformed one, which the catch below turns into a
                            // message box.
                            DateTime Date = ManagementDateTimeConverter.ToDateTime(Moe[ResourceStrings.GetKey(124330)].ToString());
                            OperatingSystem = Date.ToString(ResourceStrings.GetKey(124361));
                        }
                    }
                    // The host and the date string are passed as the first two format arguments.
                    _RichTextBox.Text = String.Format(ResourceStrings.GetKey(124410), WcmAddress, OperatingSystem);
                    if (this.filterEnabled)
                    {
                        // Focus's return value is unused; only the side effect matters.
                        bool PerformStep = this.historyList.Focus();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Concat(ResourceStrings.GetKey(123984), ex));
                }
            }
            // Both branches reach here even after a caught exception. The secondary search box
            // takes priority, and the selected item's box gets focus only when that one is hidden.
            if (this.SecondarySearchBox.Visible)
            {
                bool PerformStep = this.SecondarySearchBox.InputBox.Focus();
                return;
            }
            if (this.selectedItem.Visible)
            {
                bool PerformStep = this.selectedItem.InputBox.Focus();
            }
        }
    }
}

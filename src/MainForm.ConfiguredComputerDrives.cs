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
        /// <summary>
        /// Starts one background load of query results. Returns early if a load is already running
        /// or the setting read here is empty; otherwise it locks inputs, builds a fresh result
        /// table and hands the work to a task.
        /// </summary>
        private void LoadResults()
        {
            FormContext context = new FormContext();
            context.Owner = this;

            // A non-null cancellationSource marks a load in progress, so a second call only shows
            // a message instead of starting a parallel query against the same grid and table.
            bool flag = this.cancellationSource != null;
            if (flag)
            {
                this.messageLabel.Invoke(new Action(this.ShowInfoLabel05));
                return;
            }

            string setting = this.ReadSetting(ResourceStrings.GetKey(103174));
            // Compared with "" only, so a null from ReadSetting passes this check and reaches
            // string.Format, where a null argument formats as empty.
            bool flag2 = setting == "";
            if (flag2)
            {
                MessageBox.Show(ResourceStrings.GetKey(107490));
                return;
            }

            this.Busy.SetHeaderVisible(Constants.GetResourceId(34448) != 0);
            this.pageSelector.Enabled = (Constants.GetResourceId(34452) != 0);
            this.browseButton4.Enabled = (Constants.GetResourceId(34456) != 0);
            this.filterPanel2.Enabled = (Constants.GetResourceId(34460) != 0);
            this.filterPanel3.Enabled = (Constants.GetResourceId(34464) != 0);
            this.footerPanel4.Enabled = (Constants.GetResourceId(34468) != 0);
            this.footerPanel3.Enabled = (Constants.GetResourceId(34472) != 0);

            context.Retries = Constants.GetResourceId(34476);
            context.RowCount = Constants.GetResourceId(34480);
            context.MachineName = this.serverBox.Text;
            string query = this.queryBox.Text;
            context.NamespaceName = string.Concat(ResourceStrings.GetKey(99114), query);
            context.Scope5 = JsonLedger.Create();
            context.ErrorCode = (uint)Constants.GetResourceId(34484);
            context.StatusIcon = IconBitmapHolder.Icon;
            context.DisplayText = "";

            // Every slot is set to "" so later code can read any part without a null check,
            // provided each index below is inside the array length.
            string[] nameParts = new string[Constants.GetResourceId(34488)];
            nameParts[Constants.GetResourceId(34492)] = "";
            nameParts[Constants.GetResourceId(34496)] = "";
            nameParts[Constants.GetResourceId(34500)] = "";
            nameParts[Constants.GetResourceId(34504)] = "";
            nameParts[Constants.GetResourceId(34508)] = "";
            nameParts[Constants.GetResourceId(34512)] = "";
            nameParts[Constants.GetResourceId(34516)] = "";
            nameParts[Constants.GetResourceId(34520)] = "";
            nameParts[Constants.GetResourceId(34524)] = "";
            nameParts[Constants.GetResourceId(34528)] = "";
            nameParts[Constants.GetResourceId(34532)] = "";
            nameParts[Constants.GetResourceId(34536)] = "";
            nameParts[Constants.GetResourceId(34540)] = "";
            context.NameParts = nameParts;
            context.CurrentUsage = Constants.GetResourceId(34544);
            context.PreviousUsage = Constants.GetResourceId(34548);

            // The button caption decides which pair of fields supplies the second and third query
            // arguments.
            bool usePrimary = this.browseButton4.Text == ResourceStrings.GetKey(95270);
            string first = usePrimary ? this.primaryLabel.Text : this.fileBox.Text;
            string second = usePrimary ? this.emptyHostLabel.Text : this.endDateBox.Text;
            // Format slots 0, 1 and 2 take the setting and the two chosen fields in that order;
            // the format string must not reference a higher index or Format throws.
            context.WqlQuery = string.Format(ResourceStrings.GetKey(107563), setting, first, second);

            // A new table per load keeps rows from a previous query out of this one.
            context.ResultTable = new DataTable();
            DataColumnCollection columns = context.ResultTable.Columns;
            columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            columns.Add(ResourceStrings.GetKey(3070), typeof(Bitmap));
            columns.Add(ResourceStrings.GetKey(71220), typeof(string));
            columns.Add(ResourceStrings.GetKey(108161), typeof(string));
            columns.Add(ResourceStrings.GetKey(108178), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
            columns.Add(ResourceStrings.GetKey(112269), typeof(string));
            columns.Add(ResourceStrings.GetKey(42477), typeof(string));
            columns.Add(ResourceStrings.GetKey(108210), typeof(string));
            columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            columns.Add(ResourceStrings.GetKey(14201), typeof(string));
            columns.Add(ResourceStrings.GetKey(108223), typeof(uint));
            columns.Add(ResourceStrings.GetKey(108242), typeof(string));
            columns.Add(ResourceStrings.GetKey(108263), typeof(string));
            columns.Add(ResourceStrings.GetKey(108284), typeof(uint));
            columns.Add(ResourceStrings.GetKey(108307), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
            columns.Add(ResourceStrings.GetKey(108334), typeof(string));
            columns.Add(ResourceStrings.GetKey(108363), Type.GetTypeFromHandle(CimTypeMapping4.GetTypeHandle()));

            this.Loader = new MainForm.PageSource();
            this.Loader.RefreshPaging();
            this.ConfigureToolbar();

            context.GridView = this.resultsGrid3;
            // Columns are cleared so the grid can rebuild them from the new table rather than keep
            // the old layout.
            context.GridView.Columns.Clear();
            this.FilterText2 = "";
            context.GridView.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(34552);
            ExecutionTimer.RestartTimer();
            this.loadButton.Enabled = (Constants.GetResourceId(34556) != 0);
            this.statusLabel3.Text = "";
            this.SetStatusText(ResourceStrings.GetKey(112176), ColorFactory.Create());
            this.messageLabel.ForeColor = ColorFactory.Create();
            this.messageLabel.Text = ResourceStrings.GetKey(103077);

            this.Progress.IsBusy = (Constants.GetResourceId(34560) != 0);
            this.Progress.State = InstanceHolder55.Create();
            this.Progress.Visible = (Constants.GetResourceId(34564) != 0);
            this.Progress.SetStep(Constants.GetResourceId(34568));

            // Created only after all setup succeeds, so an early return above never leaves a
            // source behind that would block later loads.
            this.cancellationSource = new CancellationTokenSource();
            context.CancelToken = this.cancellationSource.Token;

            TaskRunner2 runner = new TaskRunner2();
            EnumerationOptions options = new EnumerationOptions();
            options.ReturnImmediately = (Constants.GetResourceId(34572) != 0);
            options.Rewindable = (Constants.GetResourceId(34576) != 0);
            options.EnsureLocatable = (Constants.GetResourceId(34580) != 0);
            context.EnumOptions = options;

            // The same token is passed to StartNew and stored on the context; if it is cancelled
            // before the task starts, the task never runs LoadWmiData.
            context.LoadTask = Task.Factory.StartNew<int>(new Func<int>(context.LoadWmiData), context.CancelToken);
            // ExecuteLoad runs only when LoadTask completes successfully, so a faulted or
            // cancelled load does not populate the grid through this continuation.
            runner.ContinueOnSuccess<int>(context.LoadTask, new Action(context.ExecuteLoad));
        }
    }
}

/*
 * Starts a background load of result rows for the text typed into the selected item, and runs only
 * when no cancellation source is held from an earlier call. It checks that text first, then sets
 * up a FormLoader with paging values, the computer name, a namespace and filter built from the
 * form's boxes, an eleven-column result table and the results grid. Next it resets paging, the
 * toolbar, status text and progress display. Last, it stores a new cancellation source on the
 * form, passes its token to the loader, and starts loader.LoadRows as a task that the runner links
 * to loader.Initialize.
 */
using System;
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
        /// Starts loading the results for the selected item in the background.
        /// </summary>
        private void LoadResults3()
        {
            FormLoader loader = new FormLoader();
            loader.Owner = this;

            // A non-null source blocks a second load; the info label is shown through Invoke, and
            // nothing from the setup below runs.
            if (this.cancellationSource != null)
            {
                this.messageLabel.Invoke(new Action(ShowInfoLabel11));
                return;
            }

            string itemText = this.selectedItem.Text;

            // Empty or null text stops the load here, shows a message and puts focus back in the
            // edit box so the user can type a value.
            if (string.IsNullOrEmpty(itemText))
            {
                MessageBox.Show(ResourceStrings.GetKey(129868));
                this.selectedItem.EditBox.Focus();
                return;
            }

            string filter = itemText;

            this.pageSelector.Enabled = Constants.GetResourceId(37172) != 0;
            this.advancedPanel.Enabled = Constants.GetResourceId(37176) != 0;
            this.filterPanel3.Enabled = Constants.GetResourceId(37180) != 0;
            this.footerPanel4.Enabled = Constants.GetResourceId(37184) != 0;

            loader.PageSize = Constants.GetResourceId(37188);
            loader.PageIndex = Constants.GetResourceId(37192);
            loader.ComputerName = this.serverBox.Text;
            string queryText = this.queryBox.Text;
            // The namespace is a resource prefix followed by the query box text, so an empty query
            // box still leaves the prefix.
            loader.Namespace = string.Concat(ResourceStrings.GetKey(99114), queryText);
            loader.FilterText = string.Concat(ResourceStrings.GetKey(129967), filter);

            // A fresh table each call, so rows and columns from an earlier load are not carried
            // over.
            loader.ResultTable = new System.Data.DataTable();
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(80555), typeof(string));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(130571), typeof(string));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(130598), typeof(int));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(42913), typeof(string));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(6621), typeof(string));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(130625), typeof(int));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(130650), typeof(int));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(6712), typeof(string));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(6638), typeof(string));
            loader.ResultTable.Columns.Add(ResourceStrings.GetKey(128861), typeof(string));

            this.Loader = new PageSource();
            this.Loader.RefreshPaging();
            ConfigureToolbar();

            loader.Grid = this.resultsGrid3;
            // Clears the grid's existing columns, so columns from a previous load do not remain
            // next to the new ones.
            loader.Grid.Columns.Clear();
            this.FilterText2 = "";
            loader.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37196);

            ExecutionTimer.RestartTimer();

            this.loadButton.Enabled = Constants.GetResourceId(37200) != 0;
            this.statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(130681), Color.Black);
            this.messageLabel.ForeColor = Color.Black;
            this.messageLabel.Text = ResourceStrings.GetKey(103077);

            this.Progress.IsBusy = Constants.GetResourceId(37204) != 0;
            this.Progress.StartTime = DateTime.Now;
            this.Progress.Enabled = Constants.GetResourceId(37208) != 0;
            this.Progress.Start(Constants.GetResourceId(37212));

            // Set before the task starts, so the field is non-null and the guard above turns away
            // later calls.
            this.cancellationSource = new CancellationTokenSource();
            loader.CancelToken = this.cancellationSource.Token;

            TaskRunner2 runner = new TaskRunner2();

            EnumerationOptions options = new EnumerationOptions();
            options.ReturnImmediately = Constants.GetResourceId(37216) != 0;
            options.Rewindable = Constants.GetResourceId(37220) != 0;
            options.EnsureLocatable = Constants.GetResourceId(37224) != 0;
            loader.EnumOptions = options;

            // The token also goes to StartNew, so if it is cancelled before the task is scheduled,
            // LoadRows never runs.
            loader.LoadTask = Task.Factory.StartNew<int>(new Func<int>(loader.LoadRows), loader.CancelToken);
            runner.ContinueOnSuccess<int>(loader.LoadTask, new Action(loader.Initialize));
        }
    }
}

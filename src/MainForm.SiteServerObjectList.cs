/*
 * Starts a background WMI load from the form and refuses to start while an earlier load's
 * cancellation source is still set. Otherwise it resets paging, grid, labels and progress state.
 * It then fills a DriveQuery with the target computer, namespace, query text, an empty
 * twelve-column table and enumeration options. DriveQuery.LoadDrives runs as a task-pool task, and
 * OnLoadCompleted is chained to it through TaskRunner2. The cancellationSource field is the state
 * shared between loads that keeps two from overlapping.
 */
using System;
using System.Data;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadPages2()
        {
            string queryText;
            TaskRunner2 runner;
            EnumerationOptions options;
            var query = new DriveQuery();
            query.Owner = this;

            // A load is already running: only tell the user.
            if (cancellationSource != null)
            {
                // Invoke runs the info message on the thread that owns the label, so this call
                // works even when the method is not on the UI thread.
                messageLabel.Invoke(new Action(ShowInfoLabel07));
                return;
            }

            pageSelector.Enabled = Constants.GetResourceId(34648) != 0;
            filterPanel3.Enabled = Constants.GetResourceId(34652) != 0;
            footerPanel4.Enabled = Constants.GetResourceId(34656) != 0;

            query.RowCount = Constants.GetResourceId(34660);
            query.RowCount2 = Constants.GetResourceId(34664);
            query.ComputerName = serverBox.Text;
            queryText = queryBox.Text;
            // The namespace path comes from inserting the text of the query box into a resource
            // format string.
            query.WmiNamespace = string.Format(ResourceStrings.GetKey(99114), queryText);
            query.WqlText = string.Format(ResourceStrings.GetKey(112824), new object[Constants.GetResourceId(34668)]);

            query.DriveTable = new DataTable();
            // All twelve columns get the same type, which comes from a single Type.GetType lookup
            // of one resource key.
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(111861), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(98740), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(9518), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(112881), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(112910), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(112941), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(112970), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(113011), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(113054), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(113077), Type.GetType(ResourceStrings.GetKey(6594)));
            query.DriveTable.Columns.Add(ResourceStrings.GetKey(62335), Type.GetType(ResourceStrings.GetKey(6594)));

            // A new PageSource replaces the previous one, so paging starts over for this load
            // instead of continuing the old page state.
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();

            query.GridView = resultsGrid3;
            // Columns from an earlier load are removed before new results arrive.
            query.GridView.Columns.Clear();
            FilterText2 = "";
            query.GridView.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(34672);

            // The timer restarts here, so its elapsed time covers only this load.
            ExecutionTimer.RestartTimer();
            loadButton.Enabled = Constants.GetResourceId(34676) != 0;
            statusLabel3.Text = "";
            countLabel2.Text = ResourceStrings.GetKey(113110);
            messageLabel.ForeColor = ColorFactory.Create();
            messageLabel.Text = ResourceStrings.GetKey(103077);

            Progress.IsBusy = Constants.GetResourceId(34680) != 0;
            Progress.StartedAt = InstanceHolder55.Create();
            Progress.Enabled = Constants.GetResourceId(34684) != 0;
            Progress.SetValue(Constants.GetResourceId(34688));

            // A new source is created only at this point, and while the field is non-null, later
            // calls stop at the guard above.
            cancellationSource = new CancellationTokenSource();
            query.CancelToken = cancellationSource.Token;
            runner = new TaskRunner2();

            options = new EnumerationOptions();
            options.ReturnImmediately = Constants.GetResourceId(34692) != 0;
            options.Rewindable = Constants.GetResourceId(34696) != 0;
            options.EnsureLocatable = Constants.GetResourceId(34700) != 0;
            query.Options = options;

            // The token given to StartNew cancels the task only if it fires before the task
            // starts. The query object also carries the same token.
            query.LoadTask = Task.Factory.StartNew<int>(new Func<int>(query.LoadDrives), query.CancelToken);
            runner.ContinueOnSuccess<int>(query.LoadTask, new Action(query.OnLoadCompleted));
        }
    }
}

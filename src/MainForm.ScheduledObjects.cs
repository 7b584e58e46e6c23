using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadPages()
        {
            string queryText;
            TaskRunner2 runner;
            LoadContext12 context = new LoadContext12();
            context.Owner = this;

            messageLabel.Text = "";

            // A non-null source means a load is still running, so this call only clears the status
            // message and returns without starting a second load.
            if (cancellationSource != null)
            {
                messageLabel.Invoke(new Action(ClearStatusMessage));
                return;
            }

            context.RowCount = Constants.GetResourceId(44144);
            context.RowNumber = Constants.GetResourceId(44148);
            // Text boxes are read here on the UI thread and copied into the context, so the
            // background work never touches the controls.
            context.ServerName = serverBox.Text;
            queryText = queryBox.Text;
            context.UserName = string.Format(ResourceStrings.GetKey(99114), queryText);
            context.Password = string.Format(ResourceStrings.GetKey(112824), new object[Constants.GetResourceId(44152)]);

            context.ResultTable = new DataTable();
            // All twelve columns share the type named by the same resource key, so a change to
            // that key changes every column.
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(111861), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(98740), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(9518), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(112881), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(112910), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(112941), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(112970), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(113011), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(113054), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(113077), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(62335), Type.GetType(ResourceStrings.GetKey(6594)));

            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();

            context.Grid = resultGrid;
            // Old rows are cleared before the new load so results from an earlier search never mix
            // with the new ones.
            context.Grid.Rows.Clear();
            FilterText2 = "";
            context.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(44156);

            // The timer restarts here so the elapsed time covers only this load.
            ExecutionTimer.RestartTimer();
            loadButton.Enabled = Constants.GetResourceId(44160) != 0;
            statusLabel3.Text = "";
            countLabel2.ForeColor = Color.Black;
            countLabel2.Text = ResourceStrings.GetKey(113110);
            progressBar.Visible = Constants.GetResourceId(44164) != 0;
            progressBar.Value = Constants.GetResourceId(44168);
            statusLabel3.Text = "";

            Progress.Running = Constants.GetResourceId(44172) != 0;
            Progress.StartTime = DateTime.Now;
            Progress.Enabled = Constants.GetResourceId(44176) != 0;
            Progress.Initialize(Constants.GetResourceId(44180));

            // The source must be set before the task starts, because the guard above depends on it
            // to block re-entry.
            cancellationSource = new CancellationTokenSource();
            context.CancelToken = cancellationSource.Token;
            runner = new TaskRunner2();
            // If the token is cancelled before the task is scheduled, Run never executes.
            context.LoadTask = Task.Factory.StartNew<int>(new Func<int>(context.Run), context.CancelToken);
            // LoadData is chained to the load task instead of being called here, so the grid fills
            // only after Run has finished.
            Task continuation = runner.ContinueOnSuccess<int>(context.LoadTask, new Action(context.LoadData));
        }
    }
}

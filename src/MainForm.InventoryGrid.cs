/*
 * Starts a background inventory load into a grid. LoadGrid builds an empty DataTable whose column
 * names and types come from ResourceStrings keys, resets the paging source, toolbar, grid and
 * status controls, and stores a list of property names on a GridLoadContext2. It then runs
 * context.LoadInventory on a task tied to a fresh cancellation token, and hands PopulateGrid to
 * TaskRunner2 as the continuation for that task. The shared cancellationSource field doubles as
 * the marker that a load has been started.
 */
using System;
using System.Data;
using System.IO;
using System.ServiceProcess;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Runtime.Caching;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadGrid()
        {
            // The context carries the table, grid, token, property names and task between the
            // start-up code here and the LoadInventory and PopulateGrid methods that run later.
            var context = new GridLoadContext2();
            context.Owner = this;
            // A non-null cancellationSource means an earlier call already got past this point, so
            // the call ends before any table or control is touched and the running load is left
            // alone.
            if (cancellationSource != null) return;
            context.RowCount = Constants.GetResourceId(20296);
            context.RowNumber = Constants.GetResourceId(20300);
            context.ResultTable = new DataTable();
            // Column names and type names are both looked up by key, and each type is resolved
            // through Type.GetType; every column in this table uses the type named by key 6594
            // except the one on the fourth Add, which uses key 9951.
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51852), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51873), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51888), Type.GetType(ResourceStrings.GetKey(9951)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(9518), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51917), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51938), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51963), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51974), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(51991), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52008), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52027), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52060), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52081), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52104), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52139), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52152), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52175), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52202), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52257), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52284), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52307), Type.GetType(ResourceStrings.GetKey(6594)));
            context.ResultTable.Columns.Add(ResourceStrings.GetKey(52336), Type.GetType(ResourceStrings.GetKey(6594)));
            // A new PageSource replaces the previous one, so paging starts over for each load
            // rather than carrying over from the last result.
            Loader = new PageSource();
            Loader.RefreshPaging();
            UpdateToolbar();
            context.Grid = resultsGrid;
            // The grid's existing columns are cleared so that columns left from an earlier load do
            // not sit beside the new ones.
            context.Grid.Columns.Clear();
            FilterText2 = "";
            context.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(20304);
            // The execution timer is restarted only after the reset above, so the time it measures
            // covers the background load and not this set-up.
            ExecutionTimer.RestartTimer();
            this.pageSizeBox.Visible = Constants.GetResourceId(20308) != 0;
            this.loadButton.Visible = Constants.GetResourceId(20312) != 0;
            this.countLabel2.ForeColor = ColorFactory.Create();
            this.countLabel2.Text = ResourceStrings.GetKey(52355);
            this.progressBar.Visible = Constants.GetResourceId(20316) != 0;
            this.progressBar.Value = Constants.GetResourceId(20320);
            this.statusLabel3.Text = "";
            this.Pager.IsVisible = Constants.GetResourceId(20324) != 0;
            this.Pager.Style = InstanceHolder55.Create();
            this.Pager.Enabled = Constants.GetResourceId(20328) != 0;
            this.Pager.SetValue(Constants.GetResourceId(20332));
            // The source is created only after the reset, and its token is copied into the context
            // before the task starts. Setting this field is also what makes the guard at the top
            // of the method return early on later calls.
            cancellationSource = new CancellationTokenSource();
            context.CancelToken = cancellationSource.Token;
            var runner = new TaskRunner2();
            // Each name placed in this array is also one of the column names added to ResultTable
            // above, listed in a different order. Slot positions and the array length come from
            // resource ids, so a slot that none of the assignments reaches stays null.
            var propertyNames = new string[Constants.GetResourceId(20336)];
            propertyNames[Constants.GetResourceId(20340)] = ResourceStrings.GetKey(52257);
            propertyNames[Constants.GetResourceId(20344)] = ResourceStrings.GetKey(51938);
            propertyNames[Constants.GetResourceId(20348)] = ResourceStrings.GetKey(52008);
            propertyNames[Constants.GetResourceId(20352)] = ResourceStrings.GetKey(52027);
            propertyNames[Constants.GetResourceId(20356)] = ResourceStrings.GetKey(51963);
            propertyNames[Constants.GetResourceId(20360)] = ResourceStrings.GetKey(51974);
            propertyNames[Constants.GetResourceId(20364)] = ResourceStrings.GetKey(51917);
            propertyNames[Constants.GetResourceId(20368)] = ResourceStrings.GetKey(52060);
            propertyNames[Constants.GetResourceId(20372)] = ResourceStrings.GetKey(52104);
            propertyNames[Constants.GetResourceId(20376)] = ResourceStrings.GetKey(52081);
            propertyNames[Constants.GetResourceId(20380)] = ResourceStrings.GetKey(52139);
            propertyNames[Constants.GetResourceId(20384)] = ResourceStrings.GetKey(52152);
            propertyNames[Constants.GetResourceId(20388)] = ResourceStrings.GetKey(52175);
            propertyNames[Constants.GetResourceId(20392)] = ResourceStrings.GetKey(52202);
            propertyNames[Constants.GetResourceId(20396)] = ResourceStrings.GetKey(52284);
            propertyNames[Constants.GetResourceId(20400)] = ResourceStrings.GetKey(52307);
            propertyNames[Constants.GetResourceId(20404)] = ResourceStrings.GetKey(52336);
            context.PropertyNames = propertyNames;
            // LoadInventory runs on a Task.Factory.StartNew task that gets the context's token. If
            // that token is already cancelled before the task begins, LoadInventory does not run
            // and the task ends as cancelled.
            context.LoadTask = Task.Factory.StartNew<int>(new Func<int>(context.LoadInventory), context.CancelToken);
            // PopulateGrid is passed to the runner as the follow-up to the load task, so it reads
            // the context only after LoadInventory has had its turn to fill it.
            runner.ContinueOnSuccess(context.LoadTask, new Action(context.PopulateGrid));
        }
    }
}

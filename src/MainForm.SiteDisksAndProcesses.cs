/*
 * Starts one of two background loads that fill resultsGrid3. Each method checks the shared
 * cancellationSource guard and sets the page, filter and footer controls. It then builds a fresh
 * DataTable of typed columns on a per-load context object, resets paging and status displays, and
 * starts the context's worker on the task pool. The context carries the owner form, the grid, the
 * table, the cancellation token and the task for that one load. A load begins only when
 * cancellationSource is null, and each load sets it before its task starts.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App {
	public sealed partial class MainForm : Form {

		private void LoadPrimaryGrid() {
			string queryText;
			TaskRunner2 runner;
			// A new collector per call gives each load its own table and token, so nothing from an
			// earlier load is reused here.
			DiskCollector collector = new DiskCollector();
			collector.Owner = this;
			// A non-null cancellationSource means a load is already under way. The message goes
			// through Invoke so it is shown on the label's UI thread, and the method returns
			// before touching any control.
			if (this.cancellationSource != null) {
				this.messageLabel.Invoke(new Action(ShowInfoLabel15));
				return;
			}
			// Each Enabled state comes from Constants.GetResourceId, and any non-zero value
			// enables the control.
			this.pageSelector.Enabled = Constants.GetResourceId(37408) != 0;
			this.filterPanel3.Enabled = Constants.GetResourceId(37412) != 0;
			this.footerPanel4.Enabled = Constants.GetResourceId(37416) != 0;
			collector.DiskCount = Constants.GetResourceId(37420);
			collector.RowIndex = Constants.GetResourceId(37424);
			collector.MediaDescription = "";
			collector.Scope9 = this.serverBox.Text;
			queryText = this.queryBox.Text;
			collector.ClassName = ExplorerSlot114.Get(ResourceStrings.GetKey(99114), queryText);
			// The argument array holds only nulls, sized by GetResourceId. string.Format renders
			// each null as empty text, so every placeholder in the format string comes out blank.
			collector.PropertyList = string.Format(ResourceStrings.GetKey(132924), new object[Constants.GetResourceId(37428)]);
			collector.PageTable = new DataTable();
			// The first column's type is looked up by name at run time. Two later columns take
			// their type from NumberTypeInfo's handle, and the rest are strings.
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(33763), typeof(string));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(71220), typeof(string));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(132977), typeof(string));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(132998), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(106955), typeof(string));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(133017), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(106974), typeof(string));
			collector.PageTable.Columns.Add(ResourceStrings.GetKey(133038), typeof(string));
			// Loader is replaced and its paging refreshed before ConfigureToolbar runs, so the
			// toolbar is set up against the new source.
			this.Loader = new PageSource();
			this.Loader.RefreshPaging();
			ConfigureToolbar();
			collector.Grid = this.resultsGrid3;
			SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(collector.Grid));
			this.FilterText2 = "";
			collector.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37432);
			// The timer restarts just before the task is created, so elapsed time covers the load
			// and not the setup above.
			ExecutionTimer.RestartTimer();
			this.loadButton.Enabled = Constants.GetResourceId(37436) != 0;
			this.statusLabel3.Text = "";
			this.SetStatusText(ResourceStrings.GetKey(133069), ColorFactory.Get());
			Holder1132.Invoke(this.messageLabel, ColorFactory.Get());
			this.messageLabel.Text = ResourceStrings.GetKey(103077);
			this.Progress.IsActive = Constants.GetResourceId(37440) != 0;
			this.Progress.Mode = InstanceHolder55.Get();
			ControlEnabler.Invoke(this.Progress, Constants.GetResourceId(37444) != 0);
			this.Progress.Configure(Constants.GetResourceId(37448));
			// The source is created only after every control is set. Its token goes both to
			// StartNew and to the collector. If that token is cancelled before the task starts,
			// CollectDisks never runs and the task ends cancelled.
			this.cancellationSource = new CancellationTokenSource();
			collector.CancelToken = this.cancellationSource.Token;
			runner = new TaskRunner2();
			collector.LoadTask = Task.Factory.StartNew<int>(new Func<int>(collector.CollectDisks), collector.CancelToken);
			// OnLoadPageCompleted is handed to the runner's ContinueOnSuccess with LoadTask. This
			// method does not reset cancellationSource, so the guard above stays in force after it
			// returns.
			runner.ContinueOnSuccess(collector.LoadTask, new Action(collector.OnLoadPageCompleted));
		}

		/// <summary>
		/// Follows the same steps as LoadPrimaryGrid but uses a LoadPageContext, a different format
		/// key and column set, FillTable as the worker and BindGrid as the follow-up. Both methods
		/// use resultsGrid3 and the same cancellationSource, so while either holds it the other
		/// refuses to start.
		/// </summary>
		private void LoadSecondaryGrid() {
			string queryText;
			TaskRunner2 runner;
			LoadPageContext context = new LoadPageContext();
			context.Owner = this;
			if (this.cancellationSource != null) {
				this.messageLabel.Invoke(new Action(ShowInfoLabel16));
				return;
			}
			this.pageSelector.Enabled = Constants.GetResourceId(37452) != 0;
			this.filterPanel3.Enabled = Constants.GetResourceId(37456) != 0;
			this.footerPanel4.Enabled = Constants.GetResourceId(37460) != 0;
			context.RowCount = Constants.GetResourceId(37464);
			context.PageIndex = Constants.GetResourceId(37468);
			context.ComputerName = this.serverBox.Text;
			queryText = this.queryBox.Text;
			context.Namespace = ExplorerSlot114.Get(ResourceStrings.GetKey(99114), queryText);
			// As in the primary load, the array of nulls makes every placeholder format as empty
			// text.
			context.FilterText = string.Format(ResourceStrings.GetKey(133162), new object[Constants.GetResourceId(37472)]);
			context.PageTable = new DataTable();
			context.PageTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(10902), typeof(string));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(113054), typeof(string));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(133225), typeof(string));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(132998), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(106955), typeof(string));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(133017), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(106974), typeof(string));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(133038), typeof(string));
			context.PageTable.Columns.Add(ResourceStrings.GetKey(133256), typeof(string));
			this.Loader = new PageSource();
			this.Loader.RefreshPaging();
			ConfigureToolbar();
			context.Grid = this.resultsGrid3;
			SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(context.Grid));
			this.FilterText2 = "";
			context.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37476);
			ExecutionTimer.RestartTimer();
			this.loadButton.Enabled = Constants.GetResourceId(37480) != 0;
			this.statusLabel3.Text = "";
			this.SetStatusText(ResourceStrings.GetKey(133269), ColorFactory.Get());
			Holder1132.Invoke(this.messageLabel, ColorFactory.Get());
			this.messageLabel.Text = ResourceStrings.GetKey(103077);
			this.Progress.IsActive = Constants.GetResourceId(37484) != 0;
			this.Progress.Mode = InstanceHolder55.Get();
			ControlEnabler.Invoke(this.Progress, Constants.GetResourceId(37488) != 0);
			this.Progress.Configure(Constants.GetResourceId(37492));
			this.cancellationSource = new CancellationTokenSource();
			context.CancelToken = this.cancellationSource.Token;
			runner = new TaskRunner2();
			// FillTable runs under the same token rules as CollectDisks, and BindGrid is
			// registered only for this task.
			context.LoadTask = Task.Factory.StartNew<int>(new Func<int>(context.FillTable), context.CancelToken);
			runner.ContinueOnSuccess(context.LoadTask, new Action(context.BindGrid));
		}
	}
}

/*
 * Starts a background management query whose rows land in a new DataTable. StartQuery returns
 * early while a cancellation source is already set. Otherwise it resets the form's paging, filter,
 * status and progress display. It then gives a worker the scope text, the query text, a 20-column
 * table, the results grid, a cancellation token and enumeration options. The worker's FillTable
 * runs as a task, and its InitializeGrid is chained through runner.ContinueOnSuccess after that
 * task.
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
		private void StartQuery()
		{
			MainForm.FillTableWorker worker = new MainForm.FillTableWorker();
			worker.Owner = this;
			// A non-null cancellationSource marks a run in progress, because it is assigned
			// further down just before the task starts. In that case the message label is updated
			// on its UI thread through the blocking Control.Invoke, and nothing else on the form
			// changes.
			if (this.cancellationSource != null)
			{
				this.messageLabel.Invoke(new Action(this.ShowInfoLabel04));
				return;
			}
			SelfHolder08.Invoke(this.pageSelector, Constants.GetResourceId(34392) != 0);
			SelfHolder08.Invoke(this.filterPanel3, Constants.GetResourceId(34396) != 0);
			SelfHolder08.Invoke(this.footerPanel4, Constants.GetResourceId(34400) != 0);
			// StartIndex and RowCount come straight from Constants.GetResourceId, like the boolean
			// flags above, which are true for any nonzero result.
			worker.StartIndex = Constants.GetResourceId(34404);
			worker.RowCount = Constants.GetResourceId(34408);
			worker.CellText = "";
			worker.WmiScope = this.serverBox.Text;
			string queryText = this.queryBox.Text;
			worker.QueryLanguage = ExplorerSlot114.Create(ResourceStrings.GetKey(99114), queryText);
			worker.QueryText = SingletonHolder65.Create(ResourceStrings.GetKey(111161), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(34412)));
			worker.ResultTable = new DataTable();
			// The column order and types set the row layout for the whole result: 20 columns, 15
			// typed as string, four typed through NumberTypeInfo's handle, and the first typed by
			// a name resolved with Type.GetType.
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(33243), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(98675), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(98694), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(111861), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(98740), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(111890), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(111915), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(111936), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(111959), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(111982), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112017), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112042), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112075), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112092), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112107), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112120), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(36927), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(2612), typeof(string));
			worker.ResultTable.Columns.Add(ResourceStrings.GetKey(112141), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
			// A fresh PageSource replaces any earlier Loader, so paging state from a previous
			// query is dropped before the toolbar is reconfigured.
			this.Loader = new MainForm.PageSource();
			this.Loader.RefreshPaging();
			this.ConfigureToolbar();
			worker.ResultGrid = this.resultsGrid3;
			SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(worker.ResultGrid));
			this.FilterText2 = "";
			GridAutoSizer.Invoke(worker.ResultGrid, (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(34416));
			ExecutionTimer.RestartTimer();
			SelfHolder08.Invoke(this.loadButton, Constants.GetResourceId(34420) != 0);
			this.statusLabel3.Text = "";
			this.SetStatusText(ResourceStrings.GetKey(112176), ColorFactory.Create());
			Holder1132.Invoke(this.messageLabel, ColorFactory.Create());
			this.messageLabel.Text = ResourceStrings.GetKey(103077);
			this.Progress.IsIndeterminate = Constants.GetResourceId(34424) != 0;
			this.Progress.Style = InstanceHolder55.Create();
			ControlEnabler.Invoke(this.Progress, Constants.GetResourceId(34428) != 0);
			this.Progress.Start(Constants.GetResourceId(34432));
			// The source is created only after all UI resets, and it is the field the guard at the
			// top checks. Its token goes to the worker, so FillTable and the task start share one
			// cancellation signal.
			this.cancellationSource = new CancellationTokenSource();
			worker.CancelToken = this.cancellationSource.Token;
			TaskRunner2 runner = new TaskRunner2();
			EnumerationOptions options = new EnumerationOptions();
			PulseHolder.Invoke(options, Constants.GetResourceId(34436) != 0);
			ForwardOnlyOption.Invoke(options, Constants.GetResourceId(34440) != 0);
			EnsureLocatableToggle.Invoke(options, Constants.GetResourceId(34444) != 0);
			worker.EnumOptions = options;
			// Because the token is passed to StartNew, FillTable never runs if cancellation
			// happens before the task begins, and the task ends cancelled. Otherwise FillTable
			// runs off the UI thread and yields an int.
			worker.LoadTask = Task.Factory.StartNew<int>(new Func<int>(worker.FillTable), worker.CancelToken);
			// InitializeGrid is chained after LoadTask rather than called here, since the table is
			// not yet filled when StartQuery returns.
			runner.ContinueOnSuccess<int>(worker.LoadTask, new Action(worker.InitializeGrid));
		}
	}
}

/*
 * Starts an asynchronous WMI query whose results fill the form's results grid, and handles the
 * grid's paging and search buttons. LoadPageData resets the paging source, toolbar, progress and
 * status controls. It then packs the server, class and condition text plus an eight-column
 * DataTable into a GridLoadState2. LoadData runs on a background task under a fresh cancellation
 * token, and LoadGrid runs as a success continuation. The paging handlers use the Loader's current
 * position, PageSize and offset to choose a grid row and move the Bindings position to match.
 */
#pragma warning disable 427
#pragma warning disable 105
#pragma warning disable 169
#pragma warning disable 108
#pragma warning disable 414
#pragma warning disable 618
#pragma warning disable 219
#pragma warning disable 1591
#pragma warning disable 3016
#pragma warning disable 168
#pragma warning disable 162
using App;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Management;
using System.ServiceProcess;
using System.IO;
using System;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
namespace App
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// Refuses to start a second load while cancellationSource is set. Otherwise it builds all
		/// the state the background load and its continuation share.
		/// </summary>
		private void LoadPageData()
		{
			string text;
			MainForm.GridLoadState2 loadState;
			TaskRunner2 runner;
			// A callback is created only when the value read from SingletonHolder142.Callback is
			// null; this method does not store the new one back.
			Action callback = SingletonHolder142.Callback;
			loadState = new MainForm.GridLoadState2();
			loadState.Owner = this;
			// A non-null cancellationSource means an earlier load is still active, so the label
			// callback runs through Holder18 and the method returns before any state is touched.
			if (this.cancellationSource != null)
			{
				Label label = this.messageLabel;
				if (callback == null)
				{
					callback = new Action(this.ShowInfoLabel20);
				}
				object result = Holder18.Invoke(label, callback);
				return;
			}
			// These three controls have their state switched before the query starts, while the
			// load is in progress.
			SelfHolder08.Invoke(this.pageSelector, Constants.GetResourceId(37712) != 0);
			SelfHolder08.Invoke(this.filterPanel3, Constants.GetResourceId(37716) != 0);
			SelfHolder08.Invoke(this.footerPanel4, Constants.GetResourceId(37720) != 0);
			loadState.ItemCount = Constants.GetResourceId(37724);
			loadState.RowCounter = Constants.GetResourceId(37728);
			loadState.PropertyValue = "";
			// The WMI scope and class name come from the current text of serverBox and queryBox,
			// read at start time; later edits do not affect a running load.
			loadState.WmiScope = ComponentHolder111.Invoke(this.serverBox);
			text = ComponentHolder111.Invoke(this.queryBox);
			loadState.WmiClassName = ExplorerSlot114.Create(ResourceStrings.GetKey(99114), text);
			loadState.WmiCondition = SingletonHolder65.Create(ResourceStrings.GetKey(134618), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(37732)));
			// The eight columns are added in a fixed order with string or int types, and LoadData
			// and LoadGrid fill and read this table.
			loadState.ResultTable = Holder1012.Create();
			DataColumn dataColumn = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(6583), ColumnAttributeFactory.Create(ResourceStrings.GetKey(6594)));
			DataColumn dataColumn2 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(134035), QueueHolder.Create(StringHandleGetter.GetStringTypeHandle()));
			DataColumn dataColumn3 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(134707), QueueHolder.Create(StringHandleGetter.GetStringTypeHandle()));
			DataColumn dataColumn4 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(134730), QueueHolder.Create(IntTypeProvider.GetIntTypeHandle()));
			DataColumn dataColumn5 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(134749), QueueHolder.Create(IntTypeProvider.GetIntTypeHandle()));
			DataColumn dataColumn6 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(134770), QueueHolder.Create(StringHandleGetter.GetStringTypeHandle()));
			DataColumn dataColumn7 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(108161), QueueHolder.Create(StringHandleGetter.GetStringTypeHandle()));
			DataColumn dataColumn8 = Holder48.Invoke(StaticHolder030.Invoke(loadState.ResultTable), ResourceStrings.GetKey(134781), QueueHolder.Create(IntTypeProvider.GetIntTypeHandle()));
			// A new PageSource replaces the old Loader, so paging restarts from its initial state
			// on every load.
			this.Loader = new MainForm.PageSource();
			this.Loader.RefreshPaging();
			// Resets the paging toolbar before the grid is bound so that stale page text and
			// totals from an earlier result are not shown.
			this.ConfigureToolbar();
			loadState.ResultGrid = this.resultsGrid3;
			SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(loadState.ResultGrid));
			// Clears the previous filter so the new result set is not filtered by text typed for
			// the old one.
			this.FilterText2 = "";
			GridAutoSizer.Invoke(loadState.ResultGrid, (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37736));
			// Restarted just before the task starts, so the measured time covers only this load.
			ExecutionTimer.RestartTimer();
			SelfHolder08.Invoke(this.loadButton, Constants.GetResourceId(37740) != 0);
			StatusTextSetter.Invoke(this.statusLabel3, "");
			this.SetStatusText(ResourceStrings.GetKey(134820), ColorFactory.Create());
			Holder1132.Invoke(this.messageLabel, ColorFactory.Create());
			ControlTextSetter.Invoke(this.messageLabel, ResourceStrings.GetKey(103077));
			this.Progress.Active = (Constants.GetResourceId(37744) != 0);
			this.Progress.Appearance = InstanceHolder55.Create();
			ControlEnabler.Invoke(this.Progress, Constants.GetResourceId(37748) != 0);
			this.Progress.Configure(Constants.GetResourceId(37752));
			// Set before the task is created; from here until it is cleared elsewhere, further
			// calls to LoadPageData take the early-return branch.
			this.cancellationSource = SelfHolder60.Create();
			loadState.CancelToken = TokenProvider.Invoke(this.cancellationSource);
			runner = new TaskRunner2();
			// LoadData runs on the task factory's thread with CancelToken, so cancelling
			// cancellationSource can stop it before or during its run.
			loadState.LoadTask = StaticHolder133.Create().StartNew<int>(new Func<int>(loadState.LoadData), loadState.CancelToken);
			// LoadGrid is queued only for successful completion, so a faulted or cancelled load
			// never rebinds the grid.
			runner.ContinueOnSuccess<int>(loadState.LoadTask, new Action(loadState.LoadGrid));
		}

		/// <summary>
		/// Puts every manual paging control back to its start state, giving the page box and filter
		/// label the same resource text and emptying the total and search fields.
		/// </summary>
		private void ConfigureToolbar()
		{
			ControlVisibility.Invoke(this.manualProgressBar, Constants.GetResourceId(37756) != 0);
			SelfHolder1022.Invoke(this.firstButton2, Constants.GetResourceId(37760) != 0);
			SelfHolder1022.Invoke(this.manualNextButton, Constants.GetResourceId(37764) != 0);
			StatusTextSetter.Invoke(this.manualPageTextBox, ResourceStrings.GetKey(1827));
			SelfHolder1022.Invoke(this.manualPageTextBox, Constants.GetResourceId(37768) != 0);
			StatusTextSetter.Invoke(this.filterLabel, ResourceStrings.GetKey(1827));
			SelfHolder1022.Invoke(this.filterLabel, Constants.GetResourceId(37772) != 0);
			SelfHolder1022.Invoke(this.manualLastButton, Constants.GetResourceId(37776) != 0);
			SelfHolder1022.Invoke(this.lastButton2, Constants.GetResourceId(37780) != 0);
			SelfHolder1022.Invoke(this.exportButton3, Constants.GetResourceId(37784) != 0);
			StatusTextSetter.Invoke(this.manualTotalLabel, "");
			StatusTextSetter.Invoke(this.manualSearchTextBox, "");
			SingletonHolder36.Invoke(this.manualSearchTextBox, ByteRegistry.Create());
			SelfHolder1022.Invoke(this.manualSearchTextBox, Constants.GetResourceId(37788) != 0);
		}

		/// <summary>
		/// Moves the selection relative to the Loader's current position, with a grid-only branch
		/// and a branch that updates the Loader.
		/// </summary>
		private void OnNextPageClicked(object sender, EventArgs e)
		{
			// Example: current 250, PageSize 100 gives 150 >= 100, so only the grid row and
			// binding change. At current 150 it gives 50, so the Loader is updated instead.
			if (CurrentPageGetter.Invoke(this.Loader) - this.Loader.PageSize >= this.Loader.PageSize)
			{
				// The target row is shifted by the Loader's Holder1352 offset; that offset is
				// removed again when indexing the row collection and the binding.
				int num = CurrentPageGetter.Invoke(this.Loader) - this.Loader.PageSize + Holder1352.Invoke(this.Loader) - Constants.GetResourceId(37792);
				InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(this.resultsGrid3), num - Holder1352.Invoke(this.Loader) + Constants.GetResourceId(37796)), Constants.GetResourceId(37800) != 0);
				GridRowSelector.Invoke(this.resultsGrid3, num);
				ComponentHolder058.Invoke(this.Bindings, num - Holder1352.Invoke(this.Loader) + Constants.GetResourceId(37804));
				return;
			}
			// The new position is the remainder of current divided by PageSize; for example 150 %
			// 100 gives 50.
			SharedInstanceHolder018.Invoke(this.Loader, CurrentPageGetter.Invoke(this.Loader) % this.Loader.PageSize);
			PageStateSetter.Invoke(this.Loader, Constants.GetResourceId(37808));
			GridRowSelector.Invoke(this.resultsGrid3, CurrentPageGetter.Invoke(this.Loader));
			InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(this.resultsGrid3), CurrentPageGetter.Invoke(this.Loader) + Holder1352.Invoke(this.Loader)), Constants.GetResourceId(37812) != 0);
			// Sends a synthetic cell-click for the new row so the same handler used for mouse
			// clicks refreshes any dependent display.
			this.HandleCellClick(this.resultsGrid3, SharedInstanceHolder087.Create(Constants.GetResourceId(37816), CurrentPageGetter.Invoke(this.Loader) + Holder1352.Invoke(this.Loader)));
			ComponentHolder058.Invoke(this.Bindings, CurrentPageGetter.Invoke(this.Loader));
		}

		/// <summary>
		/// Mirror of OnNextPageClicked that adds PageSize, using the grid value returned through
		/// RecordFile as its upper bound.
		/// </summary>
		private void OnPreviousPageClicked(object sender, EventArgs e)
		{
			// Example: current 100, PageSize 50, grid value 200 gives 150 < 200, so the selection
			// moves within the grid.
			if (CurrentPageGetter.Invoke(this.Loader) + this.Loader.PageSize < RecordFile.Invoke(SelfHolder30.Invoke(this.resultsGrid3)))
			{
				int num = CurrentPageGetter.Invoke(this.Loader) + this.Loader.PageSize - Holder1352.Invoke(this.Loader) + Constants.GetResourceId(37820);
				InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(this.resultsGrid3), num + Holder1352.Invoke(this.Loader) - Constants.GetResourceId(37824)), Constants.GetResourceId(37828) != 0);
				GridRowSelector.Invoke(this.resultsGrid3, num);
				ComponentHolder058.Invoke(this.Bindings, num + Holder1352.Invoke(this.Loader) - Constants.GetResourceId(37832));
				return;
			}
			// Used only when the first test fails, and only when two Loader values meet at the
			// boundary. If neither branch applies, the click does nothing.
			if (ShaderBinding.Invoke(this.Loader) + Constants.GetResourceId(37836) == DockHolder.Invoke(this.Loader) - Constants.GetResourceId(37840))
			{
				int num2 = RecordFile.Invoke(SelfHolder30.Invoke(this.resultsGrid3)) - (CurrentPageGetter.Invoke(this.Loader) + Constants.GetResourceId(37844)) - (this.Loader.PageSize - Holder1352.Invoke(this.Loader) - Constants.GetResourceId(37848));
				// Selects the current row only when the rows left past the current page, less the
				// unused part of the page, fall below the offset threshold.
				if (Holder1352.Invoke(this.Loader) + Constants.GetResourceId(37852) > num2)
				{
					GridRowSelector.Invoke(this.resultsGrid3, CurrentPageGetter.Invoke(this.Loader));
					this.HandleCellClick(this.resultsGrid3, SharedInstanceHolder087.Create(Constants.GetResourceId(37856), CurrentPageGetter.Invoke(this.Loader)));
					ComponentHolder058.Invoke(this.Bindings, CurrentPageGetter.Invoke(this.Loader));
				}
			}
		}

		/// <summary>
		/// Writes a text built from SortColumn into the search box, then reuses the find-row
		/// handler so the search follows the same path as a manual find.
		/// </summary>
		private void OnSearchClicked(object sender, EventArgs e)
		{
			StreamFork.Invoke(this.manualSearchTextBox, ExplorerSlot114.Create(ResourceStrings.GetKey(73425), this.SortColumn));
			OnFindRowClick(this.manualSearchTextBox, e);
		}
	}
}

/*
 * Fills the results view in two ways. StartLoad packs labels, report text and a row count into an
 * ExportState, resets the controls and starts state.BuildReport as a cancellable task, with
 * state.UpdateView handed to a TaskRunner2 as the follow-up. InitializeGrid runs
 * TaskReportBuilder.RunQuery on the calling thread and binds its ResultTable to the grid and
 * navigator through Bindings. When the grid has more rows than a threshold, it then styles rows,
 * sorts, sizes columns and binds the report before re-enabling the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// Starts the background report build, unless one was already started.
		/// </summary>
		private void StartLoad()
		{
			TaskRunner2 runner;
			ExportState state = new ExportState();
			state.Owner = this;
			// cancellationSource is only assigned further down in this method, so a non-null value
			// means an earlier call got that far; returning here stops a second task from
			// starting, and the ExportState built above is simply dropped.
			if ((cancellationSource != null))
			{
				return;
			}
			state.ClassName = ResourceStrings.GetKey(61070);
			// The array length comes from a resource id, and the seventeen slots below are indexed
			// the same way, so a length smaller than any of those indexes throws
			// IndexOutOfRangeException.
			string[] labels = StringTable.Create(Constants.GetResourceId(22072));
			labels[Constants.GetResourceId(22076)] = ResourceStrings.GetKey(36927);
			labels[Constants.GetResourceId(22080)] = ResourceStrings.GetKey(2612);
			labels[Constants.GetResourceId(22084)] = ResourceStrings.GetKey(54276);
			labels[Constants.GetResourceId(22088)] = ResourceStrings.GetKey(54319);
			labels[Constants.GetResourceId(22092)] = ResourceStrings.GetKey(54334);
			labels[Constants.GetResourceId(22096)] = ResourceStrings.GetKey(54349);
			labels[Constants.GetResourceId(22100)] = ResourceStrings.GetKey(54378);
			labels[Constants.GetResourceId(22104)] = ResourceStrings.GetKey(54397);
			labels[Constants.GetResourceId(22108)] = ResourceStrings.GetKey(54414);
			labels[Constants.GetResourceId(22112)] = ResourceStrings.GetKey(54431);
			labels[Constants.GetResourceId(22116)] = ResourceStrings.GetKey(54448);
			labels[Constants.GetResourceId(22120)] = ResourceStrings.GetKey(54475);
			labels[Constants.GetResourceId(22124)] = ResourceStrings.GetKey(54502);
			labels[Constants.GetResourceId(22128)] = ResourceStrings.GetKey(54543);
			labels[Constants.GetResourceId(22132)] = ResourceStrings.GetKey(54598);
			labels[Constants.GetResourceId(22136)] = ResourceStrings.GetKey(54639);
			labels[Constants.GetResourceId(22140)] = ResourceStrings.GetKey(54662);
			state.Labels = labels;
			state.ReportText = ExplorerSlot121.Get();
			state.RowCount = Constants.GetResourceId(22144);
			// Restarting here makes elapsed time count from the start of this load.
			ExecutionTimer.RestartTimer();
			SelfHolder08.Invoke(pageSizeBox, Constants.GetResourceId(22148) != 0);
			SelfHolder08.Invoke(loadButton, Constants.GetResourceId(22152) != 0);
			StatusTextSetter.Invoke(statusLabel3, "");
			SetStatusText(ResourceStrings.GetKey(61536), ColorFactory.Get());
			Pager.IsActive = Constants.GetResourceId(22156) != 0;
			Pager.Indicator = InstanceHolder55.Get();
			ControlEnabler.Invoke(Pager, Constants.GetResourceId(22160) != 0);
			Pager.SetPosition(Constants.GetResourceId(22164));
			// A fresh source replaces the null one, which also arms the guard above for later
			// calls.
			cancellationSource = SelfHolder60.Get();
			// The same token is stored on state and passed to StartNew, so BuildReport and
			// anything reading state.CancelToken observe one cancellation.
			state.CancelToken = TokenProvider.Invoke(cancellationSource);
			runner = new TaskRunner2();
			// BuildReport's int result is kept in state.ProcessTask so the continuation can be
			// attached to that exact task.
			state.ProcessTask = StaticHolder133.Get().StartNew<int>(new Func<int>(state.BuildReport), state.CancelToken);
			runner.ContinueOnSuccess<int>(state.ProcessTask, new Action(state.UpdateView));
		}

		/// <summary>
		/// Loads the report synchronously and binds it to the grid, in contrast to StartLoad's
		/// task.
		/// </summary>
		private void InitializeGrid()
		{
			// Loader is replaced and repaged before UpdateToolbar reads the form state.
			Loader = new PageSource();
			Loader.RefreshPaging();
			UpdateToolbar();
			DataGridView grid = resultsGrid;
			SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(grid));
			FilterText2 = "";
			GridAutoSizer.Invoke(grid, (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(22168));
			ExecutionTimer.RestartTimer();
			SelfHolder08.Invoke(pageSizeBox, Constants.GetResourceId(22172) != 0);
			SelfHolder08.Invoke(loadButton, Constants.GetResourceId(22176) != 0);
			InstanceHolder17.Invoke(countLabel2, ColorFactory.Get());
			StatusTextSetter.Invoke(countLabel2, ResourceStrings.GetKey(61621));
			ControlVisibility.Invoke(progressBar, Constants.GetResourceId(22180) != 0);
			LoginForm.Invoke(progressBar, Constants.GetResourceId(22184));
			StatusTextSetter.Invoke(statusLabel3, "");
			Pager.IsActive = Constants.GetResourceId(22188) != 0;
			Pager.Indicator = InstanceHolder55.Get();
			ControlEnabler.Invoke(Pager, Constants.GetResourceId(22192) != 0);
			Pager.SetPosition(Constants.GetResourceId(22196));
			// Runs on the calling thread, between the progressBar settings before and after it.
			TaskReportBuilder.RunQuery();
			LoginForm.Invoke(progressBar, Constants.GetResourceId(22200));
			ControlVisibility.Invoke(progressBar, Constants.GetResourceId(22204) != 0);
			Pager.IsActive = Constants.GetResourceId(22208) != 0;
			ControlEnabler.Invoke(Pager, Constants.GetResourceId(22212) != 0);
			// One Bindings object feeds both the grid and the navigator, so they share current
			// position.
			Bindings = DataTableFactory.Get();
			DataSourceBinder.Invoke(Bindings, TaskReportBuilder.ResultTable);
			GridDataSourceSetter.Invoke(grid, Bindings);
			SelfHolder512.Invoke(navigator, Bindings);
			int rowCount = RecordFile.Invoke(SelfHolder30.Invoke(grid));
			StatusTextSetter.Invoke(statusLabel3, ExecutionTimer.BuildTimingMessage(rowCount));
			// At or below this count, only the final toggles and status message run.
			if (rowCount > Constants.GetResourceId(22216))
			{
				ControlEnabler.Invoke(grid, Constants.GetResourceId(22220) != 0);
				SelfHolder162.Invoke(ColumnAccessor.Invoke(grid), Constants.GetResourceId(22224));
				ControlEnabler.Invoke(topPanel, Constants.GetResourceId(22228) != 0);
				ControlEnabler.Invoke(bottomPanel2, Constants.GetResourceId(22232) != 0);
				ControlEnabler.Invoke(bottomPanel, Constants.GetResourceId(22236) != 0);
				ControlEnabler.Invoke(rightPanel2, Constants.GetResourceId(22240) != 0);
				// The start row depends on whether a cell of one fixed row matches a resource
				// string, choosing between two resource-id offsets.
				int startIndex = ExplorerSlot110.Get(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(grid), Constants.GetResourceId(22244)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(22252) : Constants.GetResourceId(22248);
				int total, index;
				// The stride comes from a resource id; a stride of zero would never end the loop,
				// and, for example, a start of 0 and stride of 2 over 6 rows visits indexes 0, 2
				// and 4.
				for (total = RowCountGetter.Invoke(grid), index = startIndex; index < total; index += Constants.GetResourceId(22256))
				{
					InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(grid), index))), SelfHolder392.Get());
				}
				bool hasSelection = (SelectedItemGetter.Invoke(grid) != null ? Constants.GetResourceId(22264) : Constants.GetResourceId(22260)) != 0;
				if (!hasSelection)
				{
					// A sort is only applied when hasSelection came out false.
					SortApplier.Invoke(grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9495)), (ListSortDirection)Constants.GetResourceId(22268));
				}
				// Selection is read again here instead of reusing hasSelection, since the sort may
				// have run in between.
				if (SelectedItemGetter.Invoke(grid) != null)
				{
					InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(grid))), ReadyMessages.Get());
				}
				SelfHolder08.Invoke(loadButton, Constants.GetResourceId(22272) != 0);
				SortColumn = ResourceStrings.GetKey(9469);
				BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(22276) != 0);
				// Each of these five columns is looked up by name and given its own auto-size mode
				// from a resource id.
				DataGridViewColumn column = ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9452));
				ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(22280));
				column = ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9469));
				ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(22284));
				column = ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9478));
				ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(22288));
				column = ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9495));
				ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(22292));
				column = ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9518));
				ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(22296));
				column = ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9531));
				BinderHolder.Invoke(column, Constants.GetResourceId(22300) != 0);
				TaskReportBuilder.BindGrid();
				AdjustGridSize(grid, SharedInstanceHolder087.Get(Constants.GetResourceId(22304), Constants.GetResourceId(22308)));
			}
			// These last toggles and the status text run whether or not the threshold was passed.
			SelfHolder08.Invoke(pageSizeBox, Constants.GetResourceId(22312) != 0);
			SelfHolder08.Invoke(loadButton, Constants.GetResourceId(22316) != 0);
			SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
		}
	}
}

/*
 * Finishes a load run by reading the state that HashRing.Invoke returns for LoadTask and setting
 * up the form to match. One path shows a message and sets control states, another hands off to
 * Owner.InitializeControls2, and a third binds ResultTable into a new Owner.Bindings, shows it in
 * Grid and styles its columns. Every path replaces Owner.cancellationSource with
 * Holder44.TokenSource. Owner.SetStatusText at the end runs only when neither of the two
 * early-return paths was taken.
 */
using System;
using System.IO;
using System.DirectoryServices;
using System.Windows.Forms;
using System.Security.Principal;
using System.Management;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Runtime.Caching;
using System.Windows.Forms.VisualStyles;
using Microsoft.VisualBasic;

namespace App
{
	public sealed partial class MainForm : Form
	{
		private sealed partial class ClickContext
		{
			/// <summary>
			/// Reads LoadTask, ResultTable, Grid and ComputerName from this context, so these must
			/// be set before the call.
			/// </summary>
			public void ConfigureGrid()
			{
				// The progress indicator is set before any branch, so every path leaves it in the
				// same state.
				Owner.Progress.IsActive = Constants.GetResourceId(99360) != 0;
				ControlEnabler.Invoke(Owner.Progress, Constants.GetResourceId(99364) != 0);
				// The message path needs two things: SelfHolder89 returns false for the current
				// source, and the state matches id 99368. Otherwise control falls through to the
				// shared path below.
				if (!SelfHolder89.Invoke(Owner.cancellationSource))
				{
					if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(99368))
					{
						// ResultContext holds this context and the message, so ShowMessage can
						// read them when Holder18 runs it for messageLabel.
						MainForm.ClickContext.ResultContext resultContext = new MainForm.ClickContext.ResultContext();
						resultContext.Context = this;
						Owner.cancellationSource = Holder44.TokenSource;
						// If GraphSegment returns true, the message is built from key 404692 and
						// ComputerName. Otherwise it is the plain string for key 404472.
						resultContext.Message = (GraphSegment.Invoke(EmptyValues.Create(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Create(ResourceStrings.GetKey(404692), ComputerName) : ResourceStrings.GetKey(404472));
						Holder18.Invoke(Owner.messageLabel, new Action(resultContext.ShowMessage));
						SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(99372) != 0);
						SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(99376) != 0);
						SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(99380) != 0);
						SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(99384) != 0);
						// Returning here skips the status text update at the end of the method.
						return;
					}
				}
				// The source is replaced at this point too, so the old one is not kept on the
				// fall-through path either.
				Owner.cancellationSource = Holder44.TokenSource;
				// The label is cleared only when ExplorerSlot110 returns true for its current
				// value and key 192616. Any other text stays.
				if (ExplorerSlot110.Create(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
				{
					ControlTextSetter.Invoke(Owner.messageLabel, "");
				}
				// HashRing.Invoke(LoadTask) is called again for each comparison, not stored once.
				if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(99388))
				{
					// This path leaves the setup to InitializeControls2 and returns, so the status
					// text at the end is not set.
					Owner.InitializeControls2();
					return;
				}
				if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(99392))
				{
					ControlTextSetter.Invoke(Owner.messageLabel, "");
					// A new binding object replaces the old one each time. Grid and navigator2
					// both get this same object, so they track the same rows.
					Owner.Bindings = DataTableFactory.Create();
					DataSourceBinder.Invoke(Owner.Bindings, ResultTable);
					GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
					SelfHolder512.Invoke(Owner.navigator2, Owner.Bindings);
					// RowCount is read from the grid after binding, so it counts what the grid
					// shows and not the raw table.
					RowCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
					StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
					// Column, row and sort setup runs only when RowCount is above id 99396.
					// Otherwise only the control states below are set.
					if (RowCount > Constants.GetResourceId(99396))
					{
						ControlEnabler.Invoke(Grid, Constants.GetResourceId(99400) != 0);
						SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(99404));
						ControlEnabler.Invoke(Owner.FilterPanel, Constants.GetResourceId(99408) != 0);
						ControlEnabler.Invoke(Owner.FooterPanel2, Constants.GetResourceId(99412) != 0);
						ControlEnabler.Invoke(Owner.GridPanel, Constants.GetResourceId(99416) != 0);
						ControlEnabler.Invoke(Owner.footerPanel, Constants.GetResourceId(99420) != 0);
						// The first row to process depends on a cell value in row id 99424, tested
						// with ExplorerSlot110 against key 3070. The result is one of two ids.
						int m = ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(99424)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(99432) : Constants.GetResourceId(99428);
						int x;
						int y;
						// x is read once before the loop, so the loop runs from m up to x minus
						// one, stepping by id 99436. For example, with m of 1, a step of 1 and
						// five rows, rows 1 to 4 are visited. If m is not below x, nothing runs.
						for (x = RowCountGetter.Invoke(Grid), y = m; y < x; y += Constants.GetResourceId(99436))
						{
							InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), y))), SelfHolder392.Create());
						}
						// The id chosen depends on whether a selected item exists. It is cut to a
						// byte and tested against zero, and the sort below runs only when the test
						// gives false.
						bool @as = (byte)((SelectedItemGetter.Invoke(Grid) != null) ? Constants.GetResourceId(99444) : Constants.GetResourceId(99440)) != 0;
						if (!@as)
						{
							SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106873)), (System.ComponentModel.ListSortDirection)Constants.GetResourceId(99448));
						}
						// The selected item is read again here instead of reusing the result from
						// before the sort.
						if (SelectedItemGetter.Invoke(Grid) != null)
						{
							InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Create());
						}
						SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(99452) != 0);
						// SortColumn records key 106873 whether or not the sort above ran.
						Owner.SortColumn = ResourceStrings.GetKey(106873);
						// Each column is found by the name from a key. SelfHolder322 takes a
						// string key, ClockFace takes an auto-size mode cast from an id, and
						// BinderHolder takes a flag.
						BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(99456) != 0);
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106873)), ResourceStrings.GetKey(404749));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106873)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99460));
						BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(95838)), Constants.GetResourceId(99464) != 0);
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106902)), ResourceStrings.GetKey(404786));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106902)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99468));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106921)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99472));
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106932)), ResourceStrings.GetKey(62350));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106932)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99476));
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106955)), ResourceStrings.GetKey(404793));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106955)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99480));
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6672)), ResourceStrings.GetKey(404814));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6672)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99484));
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106974)), ResourceStrings.GetKey(404841));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106974)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99488));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106995)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99492));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107014)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99496));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107033)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99500));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107054)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99504));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107071)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99508));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107096)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99512));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107117)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99516));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107142)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99520));
						BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107169)), Constants.GetResourceId(99524) != 0);
						SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107188)), ResourceStrings.GetKey(10934));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(107188)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(99528));
						// HandleCellClick is called directly with Grid as sender and arguments
						// built from two ids. This makes the usual click handling run once after
						// the load.
						Owner.HandleCellClick(Grid, SharedInstanceHolder087.Create(Constants.GetResourceId(99532), Constants.GetResourceId(99536)));
					}
					// These states are set whether or not the row-count threshold was passed.
					SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(99540) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(99544) != 0);
					SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(99548) != 0);
					SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(99552) != 0);
					SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(99556) != 0);
				}
				// This line is reached only after the binding path, or when the state matches none
				// of the ids checked above.
				Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
			}
		}
	}
}

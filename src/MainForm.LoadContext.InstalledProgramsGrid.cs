/*
 * Finishes a grid load on the main form. It clears the busy state and rebinds the grid, navigator
 * and row count to a new bindings object that wraps the loaded result table. When rows came back,
 * it enables the panels, writes a paging caption, marks rows, applies a default sort if nothing is
 * selected, and sets column visibility and sizing. The two filter classes each keep a filter
 * string and test names with the same ExplorerSlot110 check. ExportState2 keeps the lines, buffer,
 * cancel token and task used together by an export.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Caching;
using System.Windows.Forms;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.ServiceProcess;
using System.Linq.Expressions;
using System.Management;
using System.Management.Automation;
using System.Security.Principal;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
namespace App
{
	public sealed partial class MainForm : Form
	{
		private sealed partial class LoadContext
		{
			/// <summary>
			/// Always ends by setting the page size box state and the status text. The block in
			/// between runs only when HashRing on CountTask differs from a fixed resource value;
			/// otherwise only the load and browse buttons change.
			/// </summary>
			public void RefreshGrid()
			{
				// The owner's phase goes back to Idle first, so whatever reads it afterwards sees
				// no load in progress while the grid is rebuilt.
				this.Owner.cancellationSource = LoadPhases.Idle;
				LoginForm.Invoke(this.Owner.progressBar, Constants.GetResourceId(90436));
				ControlVisibility.Invoke(this.Owner.progressBar, Constants.GetResourceId(90440) != 0);
				this.Owner.Pager.IsBusy = (Constants.GetResourceId(90444) != 0);
				ControlEnabler.Invoke(this.Owner.Pager, Constants.GetResourceId(90448) != 0);
				if (HashRing.Invoke(this.CountTask) == Constants.GetResourceId(90452))
				{
					SelfHolder08.Invoke(this.Owner.loadButton, Constants.GetResourceId(90456) != 0);
					SelfHolder08.Invoke(this.Owner.browseButton2, Constants.GetResourceId(90460) != 0);
				}
				if (HashRing.Invoke(this.CountTask) != Constants.GetResourceId(90464))
				{
					// The grid and the navigator are both pointed at this same new bindings
					// object, which keeps their position and paging in step over the new
					// ResultTable.
					this.Owner.Bindings = DataTableFactory.Call();
					DataSourceBinder.Invoke(this.Owner.Bindings, this.ResultTable);
					GridDataSourceSetter.Invoke(this.Grid, this.Owner.Bindings);
					SelfHolder512.Invoke(this.Owner.navigator, this.Owner.Bindings);
					// RowCount is read back from the grid after binding rather than from the
					// table. It feeds the timing message and the gate below.
					this.RowCount = SharedInstanceHolder052.Invoke(this.Grid);
					StatusTextSetter.Invoke(this.Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(this.RowCount));
					if (this.RowCount > Constants.GetResourceId(90468))
					{
						ControlEnabler.Invoke(this.Grid, Constants.GetResourceId(90472) != 0);
						SelfHolder162.Invoke(ColumnAccessor.Invoke(this.Grid), Constants.GetResourceId(90476));
						ControlEnabler.Invoke(this.Owner.topPanel, Constants.GetResourceId(90480) != 0);
						ControlEnabler.Invoke(this.Owner.bottomPanel2, Constants.GetResourceId(90484) != 0);
						ControlEnabler.Invoke(this.Owner.bottomPanel, Constants.GetResourceId(90488) != 0);
						ControlEnabler.Invoke(this.Owner.rightPanel2, Constants.GetResourceId(90492) != 0);
						// In silent mode the caption shows EndIndex to LastIndex. Otherwise the
						// start is their sum and the end is a fixed value. For example, EndIndex
						// 100 and LastIndex 50 give a start of 150 when not silent.
						int rangeStart = AppSettings.IsSilent ? (this.EndIndex) : (this.EndIndex + this.LastIndex);
						int rangeEnd = AppSettings.IsSilent ? (this.LastIndex) : Constants.GetResourceId(90496);
						// A normal load writes page number, range and page size into a four-slot
						// argument array. A cancelled load uses a shorter caption with page
						// number, ColumnIndex and ColumnWidth.
						if (!this.IsCancelled)
						{
							object[] formatArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(90500));
							formatArgs[Constants.GetResourceId(90504)] = this.PageNumber;
							formatArgs[Constants.GetResourceId(90508)] = rangeStart;
							formatArgs[Constants.GetResourceId(90512)] = rangeEnd;
							formatArgs[Constants.GetResourceId(90516)] = this.PageSize;
							ControlTextSetter.Invoke(this.Owner.optionsGroup3, SingletonHolder65.Call(ResourceStrings.GetKey(374467), formatArgs));
						}
						else
						{
							ControlTextSetter.Invoke(this.Owner.optionsGroup3, StringFormatter2.Call(ResourceStrings.GetKey(374919), this.PageNumber, this.ColumnIndex, this.ColumnWidth));
						}
						// SortColumn is stored on the owner before use, because the default sort
						// below resolves its column by this key.
						this.Owner.SortColumn = ResourceStrings.GetKey(33937);
						// The loop's first row depends on whether a cell in a fixed row matches a
						// key under ExplorerSlot110. This lets that row be skipped or included.
						// Each row from there on gets the same item styling.
						int startIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Constants.GetResourceId(90520)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(90528) : Constants.GetResourceId(90524);
						int rowTotal = RowCountGetter.Invoke(this.Grid);
						for (int i = startIndex; i < rowTotal; i += Constants.GetResourceId(90532))
						{
							InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), i))), SelfHolder392.Call());
						}
						// The default sort applies only when the grid has no selected item. The
						// selected item, if any after that, then gets its own styling.
						bool hasSelection = (SelectedItemGetter.Invoke(this.Grid) != null ? Constants.GetResourceId(90540) : Constants.GetResourceId(90536)) != 0;
						if (!hasSelection)
						{
							SortApplier.Invoke(this.Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), this.Owner.SortColumn), (ListSortDirection)Constants.GetResourceId(90544));
						}
						if ((object)SelectedItemGetter.Invoke(this.Grid) != null)
						{
							InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.Grid))), AscendingSortProvider.Call());
						}
						// Columns are looked up by key, so a renamed column in ResultTable would
						// break these lookups.
						BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(90548) != 0);
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(33937)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(90552));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(34008)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(90556));
						SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(34168))), ResourceStrings.GetKey(106));
						ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(34168)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(90560));
						// The owner selects a fixed cell once layout is done, so the selection is
						// set after the sort and sizing.
						this.Owner.SelectGridCell(this.Grid, SharedInstanceHolder087.Call(Constants.GetResourceId(90564), Constants.GetResourceId(90568)));
					}
					SelfHolder08.Invoke(this.Owner.loadButton, Constants.GetResourceId(90572) != 0);
					SelfHolder08.Invoke(this.Owner.browseButton2, Constants.GetResourceId(90576) != 0);
				}
				SelfHolder08.Invoke(this.Owner.pageSizeBox, Constants.GetResourceId(90580) != 0);
				this.Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
			}

			/// <summary>
			/// Keeps the filter text so Matches can be passed as a predicate. It uses the same
			/// ExplorerSlot110 test as the first-row check in RefreshGrid.
			/// </summary>
			private sealed class DisplayNameFilter
			{
				public bool Matches(string name)
				{
					return ExplorerSlot110.Call(name, this.Filter);
				}

				public MainForm.LoadContext Context;

				public string Filter;
			}

			/// <summary>
			/// Same test as DisplayNameFilter, exposed under a separate method so it can be used
			/// for a second name field.
			/// </summary>
			private sealed class AlternateNameFilter
			{
				public bool MatchesAlternate(string name)
				{
					return ExplorerSlot110.Call(name, this.Filter);
				}

				public MainForm.LoadContext Context;

				public string Filter;
			}
		}

		private sealed partial class ExportState2
		{
			public List<string> Lines;

			public StringBuilder Buffer;

			/// <summary>
			/// Shared with LoadTask, so the export stops through this token rather than through the
			/// form.
			/// </summary>
			public CancellationToken CancelToken;

			public Task<int> LoadTask;

			public MainForm Owner;
		}
	}
}

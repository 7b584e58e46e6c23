/*
 * Refreshes the results grid and its surrounding controls once a load task has finished. Populate
 * first resets the owner form's cancellation phase, progress bar and pager. Then, depending on the
 * status reported for LoadTask, it binds a freshly created binding source over Table to the grid
 * and navigator and records the row count. It then adjusts the rows, sort order and column headers
 * and widths. ExportContext4 is a plain holder that carries a heading, an item count, an output
 * buffer, a task and the owning form between steps.
 */
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Management;
using System.ServiceProcess;

namespace App
{
	public sealed partial class MainForm : Form
	{
		private sealed partial class GridUpdateState
		{
			public void Populate()
			{
				// The phase is reset before any control is touched, so later code that reads
				// cancellationSource sees Idle for the rest of this refresh.
				Owner.cancellationSource = LoadPhases.Idle;
				LoginForm.Invoke(Owner.progressBar, Ints.GetResourceId(94452));
				ControlVisibility.Invoke(Owner.progressBar, Ints.GetResourceId(94456) != 0);
				Owner.Pager.isBusy = Ints.GetResourceId(94460) != 0;
				Enabling.Invoke(Owner.Pager, Ints.GetResourceId(94464) != 0);
				// The task status is read separately here and again below. Both conditions are
				// tested against their own looked-up codes, so neither block, one of them, or both
				// may run.
				if (TaskStatus2.Invoke(LoadTask) == Ints.GetResourceId(94468))
				{
					SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(94472) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Ints.GetResourceId(94476) != 0);
				}
				if (TaskStatus2.Invoke(LoadTask) != Ints.GetResourceId(94480))
				{
					Enabling.Invoke(Grid, Ints.GetResourceId(94484) != 0);
					SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Ints.GetResourceId(94488));
					Enabling.Invoke(Owner.topPanel, Ints.GetResourceId(94492) != 0);
					Enabling.Invoke(Owner.bottomPanel2, Ints.GetResourceId(94496) != 0);
					Enabling.Invoke(Owner.bottomPanel, Ints.GetResourceId(94500) != 0);
					Enabling.Invoke(Owner.rightPanel2, Ints.GetResourceId(94504) != 0);

					// A new binding source is created on every refresh and shared by the grid and
					// the navigator. This keeps both views on the same position over Table.
					Owner.Bindings = DataTableFactory.Create();
					DataSourceBinder.Invoke(Owner.Bindings, Table);
					GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
					SelfHolder512.Invoke(Owner.navigator, Owner.Bindings);

					// RowCount is taken from the grid after binding rather than from Table, and it
					// feeds the timing message shown in the status label.
					RowCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
					StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));

					// The starting row index depends on whether a value read from a leading column
					// matches a fixed key. The loop below then begins at one of two looked-up
					// offsets, and rows before the start index are left untouched.
					int e = ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94508)))), ResourceStrings.GetKey(3070))
						? Ints.GetResourceId(94516)
						: Ints.GetResourceId(94512);
					int m = RowCountGetter.Invoke(Grid);
					// The loop runs from the chosen start up to the grid's current row count,
					// stepping by a looked-up increment. If the start is not below the count, no
					// row is changed.
					for (int x = e; x < m; x += Ints.GetResourceId(94520))
					{
						InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), x))), SelfHolder392.Create());
					}

					// A default sort on a named column is applied only when the selection check
					// maps to false. The selection is then read again, because sorting can change
					// which item is selected.
					bool y = (SelectedItemGetter.Invoke(Grid) != null ? Ints.GetResourceId(94528) : Ints.GetResourceId(94524)) != 0;
					if (!y)
					{
						SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(33937)), (ListSortDirection)Ints.GetResourceId(94532));
					}
					if (SelectedItemGetter.Invoke(Grid) != null)
					{
						InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Create());
					}

					// The same key string assigned to SortColumn is also used below as the header
					// of the first configured column.
					Owner.SortColumn = ResourceStrings.GetKey(389317);
					BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Ints.GetResourceId(94536) != 0);
					BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(10934)), Ints.GetResourceId(94540) != 0);

					DataGridViewColumn column = RowAccessor.Invoke(InstanceHolder121.Invoke(Owner.resultsGrid), Ints.GetResourceId(94544));
					SelfHolder322.Invoke(column, ResourceStrings.GetKey(389317));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94548));

					// Each remaining block fetches a column by looked-up index, sets a header
					// where one is given, and sets an auto-size mode cast from a looked-up number.
					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94552));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94556));

					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94560));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94564));

					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94568));
					SelfHolder322.Invoke(column, ResourceStrings.GetKey(125079));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94572));

					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94576));
					SelfHolder322.Invoke(column, ResourceStrings.GetKey(389342));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94580));

					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94584));
					SelfHolder322.Invoke(column, ResourceStrings.GetKey(389367));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94588));

					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94592));
					SelfHolder322.Invoke(column, ResourceStrings.GetKey(389380));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94596));

					column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Ints.GetResourceId(94600));
					SelfHolder322.Invoke(column, ResourceStrings.GetKey(60980));
					ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94604));

					// Layout is adjusted and the load and browse buttons are updated only after
					// every column has been set up.
					SingletonHolder109.Invoke(Owner.Loader, Ints.GetResourceId(94608));
					Owner.AdjustGridSize(Grid, SharedInstanceHolder087.Create(Ints.GetResourceId(94612), Ints.GetResourceId(94616)));
					SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(94620) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Ints.GetResourceId(94624) != 0);
				}
				// These closing steps run whatever the task status was.
				SelfHolder08.Invoke(Owner.pageSizeBox, Ints.GetResourceId(94628) != 0);
				Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
			}
		}

		private sealed partial class ExportContext4
		{
			public string Heading;
			public int ItemCount;
			public StringBuilder Output;
			public Task<int> LoadTask;
			public MainForm Owner;

            /// <summary>
            /// Every field keeps its default value until a caller assigns it: null for the
            /// references and zero for ItemCount.
            /// </summary>
            public ExportContext4()
            {
            }
		}
	}
}

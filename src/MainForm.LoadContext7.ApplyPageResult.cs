/*
 * Applies the outcome of a finished page load to the form. LoadContext7.ApplyPageResult sets the
 * owner's load phase to Idle and updates the progress bar, pager and buttons. Unless the load task
 * reports one particular status, it also binds the loaded table to the grid, walks its rows and
 * lays out its columns. Every flag, index, step and mode it sets comes from Ints.GetResourceId or
 * ResourceStrings.GetKey, so what each step does depends on those lookups. ExportState only holds
 * the fields of an export run, linked back to its MainForm through Owner.
 */
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using System.ComponentModel;
using System.Runtime.Caching;
using System.Management;
using System.Management.Automation;
using Microsoft.VisualBasic.ApplicationServices;


namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadContext7
        {
            /// <summary>
            /// Works in a fixed order: shared form state first, then the grid binding, then row and
            /// column layout, then the final status text. Column lookups happen only after the new
            /// data source has been given to the grid.
            /// </summary>
            public void ApplyPageResult()
            {
                // Sets the owner's phase to Idle before any control is changed.
                this.Owner.cancellationSource = LoadPhases.Idle;

                LoginForm.Invoke(this.Owner.progressBar, Ints.GetResourceId(94104));
                // Each flag comes from comparing a looked-up id with zero, so any non-zero id
                // means true.
                ControlVisibility.Invoke(this.Owner.progressBar, Ints.GetResourceId(94108) != 0);
                this.Owner.Pager.isVisible = Ints.GetResourceId(94112) != 0;
                Enabling.Invoke(this.Owner.Pager, Ints.GetResourceId(94116) != 0);
                // The task status is read twice and compared with two different ids. When both
                // checks pass, the button states set at the end of the second block replace the
                // ones set here.
                if (TaskStatus2.Invoke(this.LoadTask) == Ints.GetResourceId(94120))
                {
                    SelfHolder08.Invoke(this.Owner.loadButton, Ints.GetResourceId(94124) != 0);
                    SelfHolder08.Invoke(this.Owner.browseButton2, Ints.GetResourceId(94128) != 0);
                }
                if (TaskStatus2.Invoke(this.LoadTask) != Ints.GetResourceId(94132))
                {
                    Enabling.Invoke(this.Grid, Ints.GetResourceId(94136) != 0);
                    SelfHolder162.Invoke(ColumnAccessor.Invoke(this.Grid), Ints.GetResourceId(94140));
                    Enabling.Invoke(this.Owner.topPanel, Ints.GetResourceId(94144) != 0);
                    Enabling.Invoke(this.Owner.bottomPanel2, Ints.GetResourceId(94148) != 0);
                    Enabling.Invoke(this.Owner.bottomPanel, Ints.GetResourceId(94152) != 0);
                    Enabling.Invoke(this.Owner.rightPanel2, Ints.GetResourceId(94156) != 0);
                    this.Owner.SortColumn = ResourceStrings.GetKey(60279 + 327504);
                    // A new Bindings object replaces the owner's previous one. That same instance
                    // is then given to the grid and to the navigator, so both share it.
                    this.Owner.Bindings = DataTableFactory.Get();
                    DataSourceBinder.Invoke(this.Owner.Bindings, this.Table);
                    GridDataSourceSetter.Invoke(this.Grid, this.Owner.Bindings);
                    SelfHolder512.Invoke(this.Owner.navigator, this.Owner.Bindings);
                    // The status text is built from the row count carried by this context, not
                    // from the grid.
                    StatusTextSetter.Invoke(this.Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(this.RowCount));
                    // The loop's first index is one of two ids. Which one is picked depends on
                    // testing a value read from a fixed grid entry against a resource key.
                    int startIndex = ExplorerSlot110.Get(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94160)))), ResourceStrings.GetKey(3070)) ? Ints.GetResourceId(94168) : Ints.GetResourceId(94164);
                    // rowCount is read once before the loop, so rows added during it are not
                    // visited. index grows by a step that is looked up too.
                    for (int rowCount = RowCountGetter.Invoke(this.Grid), index = startIndex; index < rowCount; index += Ints.GetResourceId(94172)) InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), index))), SelfHolder392.Get());
                    // The looked-up id is cast to byte before the zero test, so only its low eight
                    // bits count: 256 gives false and 257 gives true.
                    bool hasSelection = (byte)(SelectedItemGetter.Invoke(this.Grid) != null ? Ints.GetResourceId(94180) : Ints.GetResourceId(94176)) != 0;
                    // A sort is applied only when nothing is selected, using a column found by key
                    // and a direction cast from a looked-up id.
                    if (!hasSelection) SortApplier.Invoke(this.Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(60870)), (ListSortDirection)Ints.GetResourceId(94184));
                    // The selected item is read again here because the sort above may have run in
                    // between.
                    if (SelectedItemGetter.Invoke(this.Grid) != null) InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.Grid))), AscendingSortProvider.Get());
                    BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(6583)), Ints.GetResourceId(94188) != 0);
                    SignalFilter.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94192)), Ints.GetResourceId(94196));
                    SelfHolder01.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94200)), (DataGridViewTriState)Ints.GetResourceId(94204));
                    // From here on, the same variable holds each grid entry in turn. Each entry
                    // gets an autosize mode, and some also get a text from ResourceStrings.
                    var column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94208));

                    SelfHolder322.Invoke(column, ResourceStrings.GetKey(102242 + 285541));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94212));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94216));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94220));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94224));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94228));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94232));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94236));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94240));
                    SelfHolder322.Invoke(column, ResourceStrings.GetKey(387808));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94244));

                    // This acts on the entry fetched just above, not on a new one.
                    SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(387827));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94248));
                    SelfHolder322.Invoke(column, ResourceStrings.GetKey(387840));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94252));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94256));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94260));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94264));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94268));

                    column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Ints.GetResourceId(94272));
                    ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(94276));

                    SelfHolder133.Invoke(this.Grid, (ScrollBars)Ints.GetResourceId(94280));
                    // The grid is resized through the owner, using a value built from two
                    // looked-up ids.
                    this.Owner.AdjustGridSize(this.Grid, SharedInstanceHolder087.Get(Ints.GetResourceId(94284), Ints.GetResourceId(94288)));
                    SelfHolder08.Invoke(this.Owner.loadButton, Ints.GetResourceId(94292) != 0);
                    SelfHolder08.Invoke(this.Owner.browseButton2, Ints.GetResourceId(94296) != 0);
                }
                // This runs whatever the task status was, and so does the status text update that
                // follows.
                SelfHolder08.Invoke(this.Owner.pageSizeBox, Ints.GetResourceId(94300) != 0);
                this.Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
        }

        private sealed partial class ExportState
        {
            /// <summary>
            /// The fields are public and nothing in this class sets them. The holder of CancelToken
            /// can cancel the run, and awaiting ProcessTask yields an integer result.
            /// </summary>
            public string ClassName;
            public string[] Labels;
            public StringBuilder ReportText;
            public int RowCount;
            public CancellationToken CancelToken;
            public Task<int> ProcessTask;
            public MainForm Owner;
        }
    }
}

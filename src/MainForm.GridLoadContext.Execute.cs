/*
 * Applies the outcome of a grid load to the owning form on one pass of Execute. The progress bar
 * and pager are reset first. Two checks of HashRing over LoadTask then decide whether the buttons
 * are re-set early and whether the grid is rebound and laid out. Binding, navigator, column
 * layout, sort, selection and buttons are all reached through Owner, so GridLoadContext keeps no
 * state of its own beyond Table, Grid, LoadTask and PageIndex. The page size box and status text
 * are set on every path. InitContext only groups fields for other code to fill and read.
 */
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridLoadContext
        {
            public void Execute()
            {
                // The token source is stored on Owner before any control changes, so the form
                // holds it for the rest of the load.
                Owner.cancellationSource = Holder44.TokenSource;
                LoginForm.Invoke(Owner.progressBar, Constants.GetResourceId(96120));
                // Each boolean here comes from a looked-up integer compared with zero, so any
                // nonzero value gives true.
                ControlVisibility.Invoke(Owner.progressBar, Constants.GetResourceId(96124) != 0);
                Owner.Pager.isVisible = Constants.GetResourceId(96128) != 0;
                ControlEnabler.Invoke(Owner.Pager, Constants.GetResourceId(96132) != 0);
                // HashRing is evaluated again for the check below rather than stored, and the two
                // checks compare against different constants, so neither, one or both branches can
                // run.
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(96136))
                {
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(96140) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(96144) != 0);
                }
                if (HashRing.Invoke(LoadTask) != Constants.GetResourceId(96148))
                {
                    // A new Bindings object is made and tied to Table before it is given to Grid
                    // and the navigator, so both receive the same, already-filled source.
                    Owner.Bindings = DataTableFactory.Get();
                    DataSourceBinder.Invoke(Owner.Bindings, Table);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator, Owner.Bindings);
                    // PageIndex comes from Grid after the data source is set, then feeds both the
                    // timing message and the threshold test below.
                    PageIndex = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(PageIndex));
                    // Column layout, sorting and selection run only when PageIndex is above the
                    // looked-up limit; otherwise only the page size box and status text are
                    // updated.
                    if (PageIndex > Constants.GetResourceId(96152))
                    {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(96156) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(96160));
                        ControlEnabler.Invoke(Owner.topPanel, Constants.GetResourceId(96164) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel2, Constants.GetResourceId(96168) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel, Constants.GetResourceId(96172) != 0);
                        ControlEnabler.Invoke(Owner.rightPanel2, Constants.GetResourceId(96176) != 0);
                        Owner.SortColumn = ResourceStrings.GetKey(10902);
                        // The start row is one of two constants, picked by testing a value read
                        // from the grid against a resource key.
                        int firstRow = ExplorerSlot110.Get(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96180)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(96188) : Constants.GetResourceId(96184);
                        int rowCount, row;
                        // rowCount is read once when the loop starts, and the step is a looked-up
                        // constant, so the loop can skip rows. If firstRow is not below rowCount,
                        // the body never runs.
                        for (rowCount = RowCountGetter.Invoke(Grid), row = firstRow; row < rowCount; row += Constants.GetResourceId(96192))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), row))), SelfHolder392.Get());
                        }
                        // One of two constants is picked by whether an item is selected, cut to a
                        // byte, and compared with zero, so the flag reflects the constant's low
                        // byte.
                        bool hasSelection = (byte)(SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(96200) : Constants.GetResourceId(96196)) != 0;
                        if (!hasSelection)
                        {
                            // The sort is applied only when the flag is false, using the column
                            // named in Owner.SortColumn and a direction cast from a constant.
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), Owner.SortColumn), (ListSortDirection)Constants.GetResourceId(96204));
                        }
                        // Selection is read again here, so this branch sees the grid after any
                        // sort above.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Get());
                        }
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(96208) != 0);
                        // Each column below is fetched by a looked-up index into the same column
                        // variable. Some get a string through SelfHolder322, and each gets an
                        // autosize mode cast from a constant.
                        DataGridViewColumn column = RowAccessor.Invoke(InstanceHolder121.Invoke(Owner.resultsGrid), Constants.GetResourceId(96212));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96216));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96220));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96224));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96228));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(14192));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96232));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96236));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(71220));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96240));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96244));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96248));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96252));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(125079));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96256));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96260));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96264));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96268));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96272));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96276));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(398977));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96280));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96284));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(399004));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96288));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(96292));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(399029));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96296));
                        SingletonHolder109.Invoke(Owner.Loader, Constants.GetResourceId(96300));
                        // The cell to select is built from two looked-up constants and passed to
                        // Owner.SelectGridCell with Grid.
                        Owner.SelectGridCell(Grid, SharedInstanceHolder087.Get(Constants.GetResourceId(96304), Constants.GetResourceId(96308)));
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(96312) != 0);
                        SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(96316) != 0);
                    }
                }
                // These two steps run on every path, including when neither branch above ran.
                SelfHolder08.Invoke(Owner.pageSizeBox, Constants.GetResourceId(96320) != 0);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
        }

        private sealed partial class InitContext
        {
            /// <summary>
            /// The class holds only public fields with no methods, so the code that uses it must
            /// fill them before reading them.
            /// </summary>
            public int UpdateCount;
            public int RowIndex;
            public DataTable UpdateTable;
            public DataGridView UpdateGrid;
            public CancellationToken CancelToken;
            public TaskRunner2 Dispatcher;
            /// <summary>
            /// ResultTask gives an int when done. Nothing here awaits it or links it to
            /// CancelToken.
            /// </summary>
            public Task<int> ResultTask;
            public MainForm Owner;
        }
    }
}

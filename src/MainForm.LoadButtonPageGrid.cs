/*
 * LoadGrid finishes a grid load for the owning form. It first sets the progress control, then
 * takes one of three paths depending on the load task's result and the form's cancellation source:
 * report an error on the message label, reinitialize the controls, or bind the result table to the
 * grid and format its rows and columns. ErrorReporter carries the load state and the chosen
 * message into a delegate that is handed over together with the message label. SearchContext tests
 * one row's cell against the manual search box text, and ExportContext3 only groups the fields
 * used for an export.
 */
using System;
using System.Windows.Forms;
namespace App {
    public sealed partial class MainForm : Form {
        private sealed partial class GridLoadState2 {
            /// <summary>
            /// HashRing.Invoke(LoadTask) is read afresh at each of up to three checks. Both the
            /// error path and the reinitialize path return early, so only the bind path or the
            /// no-match case reaches the closing status update.
            /// </summary>
            public void LoadGrid() {
                this.Owner.Progress.AutoSizeEnabled = Constants.GetResourceId(105376) != 0;
                ControlEnabler.Invoke(this.Owner.Progress, Constants.GetResourceId(105380) != 0);
                // The error path is taken only when SelfHolder89 returns false for the current
                // cancellation source and the task result equals the 105384 constant.
                if (!SelfHolder89.Invoke(this.Owner.cancellationSource)) {
                    if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(105384)) {
                        // The reporter object carries this state and the message into the
                        // ReportError delegate, which runs later with no access to local
                        // variables.
                        var reporter = new ErrorReporter();
                        reporter.state = this;
                        this.Owner.cancellationSource = Holder44.TokenSource;
                        // The message is either a text formatted with WmiScope or a fixed resource
                        // text, chosen by the GraphSegment test.
                        reporter.message = GraphSegment.Invoke(EmptyValues.Get(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Get(ResourceStrings.GetKey(404692), this.WmiScope) : ResourceStrings.GetKey(404472);
                        Holder18.Invoke(this.Owner.messageLabel, new System.Action(reporter.ReportError));
                        SelfHolder08.Invoke(this.Owner.pageSelector, Constants.GetResourceId(105388) != 0);
                        SelfHolder08.Invoke(this.Owner.loadButton, Constants.GetResourceId(105392) != 0);
                        SelfHolder08.Invoke(this.Owner.filterPanel3, Constants.GetResourceId(105396) != 0);
                        SelfHolder08.Invoke(this.Owner.footerPanel4, Constants.GetResourceId(105400) != 0);
                        return;
                    }
                }
                // Both paths replace the cancellation source before continuing, so the next call's
                // SelfHolder89 check sees the new holder value.
                this.Owner.cancellationSource = Holder44.TokenSource;
                // The label is cleared only when its current value matches resource 192616, so
                // other messages stay visible.
                if (ExplorerSlot110.Get(ComponentHolder111.Invoke(this.Owner.messageLabel), ResourceStrings.GetKey(192616))) {
                    ControlTextSetter.Invoke(this.Owner.messageLabel, "");
                }
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(105404)) {
                    this.Owner.InitializeControls2();
                    return;
                }
                // A new binding source is created on every load and shared by the grid and
                // navigator2, so both follow the same position in ResultTable.
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(105408)) {
                    ControlTextSetter.Invoke(this.Owner.messageLabel, "");
                    this.Owner.Bindings = DataTableFactory.Get();
                    DataSourceBinder.Invoke(this.Owner.Bindings, this.ResultTable);
                    GridDataSourceSetter.Invoke(this.ResultGrid, this.Owner.Bindings);
                    SelfHolder512.Invoke(this.Owner.navigator2, this.Owner.Bindings);
                    // ItemCount is taken from the grid after binding, so the timing message shows
                    // the count of rows actually bound.
                    this.ItemCount = RecordFile.Invoke(SelfHolder30.Invoke(this.ResultGrid));
                    StatusTextSetter.Invoke(this.Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(this.ItemCount));
                    // Panel enabling, row styling, sorting and column formatting happen only when
                    // the count exceeds the threshold; otherwise only the button states below
                    // change.
                    if (this.ItemCount > Constants.GetResourceId(105412)) {
                        ControlEnabler.Invoke(this.ResultGrid, Constants.GetResourceId(105416) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(this.ResultGrid), Constants.GetResourceId(105420));
                        ControlEnabler.Invoke(this.Owner.FilterPanel, Constants.GetResourceId(105424) != 0);
                        ControlEnabler.Invoke(this.Owner.FooterPanel2, Constants.GetResourceId(105428) != 0);
                        ControlEnabler.Invoke(this.Owner.GridPanel, Constants.GetResourceId(105432) != 0);
                        ControlEnabler.Invoke(this.Owner.footerPanel, Constants.GetResourceId(105436) != 0);
                        // The starting row index is one of two constants, chosen by comparing a
                        // value read from the grid row at index 105440 with resource 3070.
                        int firstRow = ExplorerSlot110.Get(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.ResultGrid), Constants.GetResourceId(105440)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(105448) : Constants.GetResourceId(105444);
                        int rowCount, rowIndex;
                        // The row count is read once before the loop, and the step comes from a
                        // constant.
                        for (rowCount = RowCountGetter.Invoke(this.ResultGrid), rowIndex = firstRow; rowIndex < rowCount; rowIndex += Constants.GetResourceId(105452)) {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.ResultGrid), rowIndex))), SelfHolder392.Get());
                        }
                        // Whether the sort is skipped depends only on whether the grid has a
                        // selected item, mapped through two constants.
                        bool skipSort = (byte)(SelectedItemGetter.Invoke(this.ResultGrid) != null ? Constants.GetResourceId(105460) : Constants.GetResourceId(105456)) != 0;
                        if (!skipSort) {
                            SortApplier.Invoke(this.ResultGrid, ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134707)), (System.ComponentModel.ListSortDirection)Constants.GetResourceId(105464));
                        }
                        // When an item is selected, it gets the AscendingSortProvider value
                        // instead of the per-row value applied in the loop.
                        if (SelectedItemGetter.Invoke(this.ResultGrid) != null) {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.ResultGrid))), AscendingSortProvider.Get());
                        }
                        SelfHolder08.Invoke(this.Owner.loadButton, Constants.GetResourceId(105468) != 0);
                        // SortColumn names the same column whose header text and auto-size mode
                        // are set just below.
                        this.Owner.SortColumn = ResourceStrings.GetKey(134035);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(105472) != 0);
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134035)), ResourceStrings.GetKey(417273));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134035)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105476));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134707)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105480));
                        // Columns 134730 and 134749 get the same three steps: text from resource
                        // 385158, an alignment, and an auto-size mode.
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134730))), ResourceStrings.GetKey(385158));
                        AlignmentSetter.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134730))), (DataGridViewContentAlignment)Constants.GetResourceId(105484));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134730)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105488));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134749))), ResourceStrings.GetKey(385158));
                        AlignmentSetter.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134749))), (DataGridViewContentAlignment)Constants.GetResourceId(105492));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ResultGrid), ResourceStrings.GetKey(134749)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105496));
                        // This calls the form's cell-click handler directly, with arguments built
                        // from two constants, so the grid state after loading goes through the
                        // same code as a click.
                        this.Owner.HandleCellClick(ResultGrid, SharedInstanceHolder087.Get(Constants.GetResourceId(105500), Constants.GetResourceId(105504)));
                    }
                    // These five control states are set whenever the bind branch runs, whatever
                    // the item count.
                    SelfHolder08.Invoke(this.Owner.loadButton, Constants.GetResourceId(105508) != 0);
                    SelfHolder08.Invoke(this.Owner.browseButton2, Constants.GetResourceId(105512) != 0);
                    SelfHolder08.Invoke(this.Owner.pageSelector, Constants.GetResourceId(105516) != 0);
                    SelfHolder08.Invoke(this.Owner.filterPanel3, Constants.GetResourceId(105520) != 0);
                    SelfHolder08.Invoke(this.Owner.footerPanel4, Constants.GetResourceId(105524) != 0);
                }
                // Reached only after the bind branch or when no task check matched.
                this.Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
            private sealed class ErrorReporter {
                public MainForm.GridLoadState2 state;
                public string message;
                public ErrorReporter() {
                }
                /// <summary>
                /// The label is first given the ReadyMessages value and only then the message text.
                /// </summary>
                public void ReportError() {
                    Holder1132.Invoke(this.state.Owner.messageLabel, ReadyMessages.Get());
                    ControlTextSetter.Invoke(this.state.Owner.messageLabel, this.message);
                }
            }
        }
        private sealed class SearchContext {
            public string ColumnName;
            public MainForm Owner;
            public SearchContext() {
            }
            /// <summary>
            /// The cell in ColumnName is turned into text and compared with the search box text,
            /// using the comparison mode from a constant. The box is read on every call, so an edit
            /// takes effect for the next row tested.
            /// </summary>
            public bool Matches(DataGridViewRow row) {
                return TextMatcher.Invoke(BlockPool.Invoke(TextEncoder.Invoke(CellAccessor.Invoke(DocumentLens.Invoke(row), this.ColumnName))), ControlText.Invoke(this.Owner.manualSearchTextBox), (StringComparison)Constants.GetResourceId(105528));
            }
        }
        private sealed partial class ExportContext3 {
            /// <summary>
            /// All fields are public and the constructor sets nothing, so code that creates this
            /// context must assign every value it later uses.
            /// </summary>
            public string filePath;
            public string fallbackPath;
            public System.IO.StreamWriter writer;
            public System.Windows.Forms.Label statusLabel;
            public Button ExportButton;
            public Button CancelButton;
            public Button OpenButton;
            public Button CloseButton;
            public System.Threading.CancellationToken cancelToken;
            public System.Text.StringBuilder builder;
            public int startRow;
            public System.Threading.Tasks.Task<int> exportTask;
            public MainForm owner;
            public DataGridView grid;
            public ExportContext3() {
            }
        }
    }
}

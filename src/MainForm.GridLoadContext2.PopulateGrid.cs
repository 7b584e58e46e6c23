/*
 * Finishes a grid load on the form. PopulateGrid resets the progress bar and pager, then,
 * depending on a value taken from LoadTask, binds ResultTable to the grid and navigator through a
 * new binding object. It reports the row count with timing text and, above a row threshold, sets
 * up the panels, the sort and single columns before setting the load buttons. The nested
 * ColumnValueSelector turns a numeric code into a localized string under a prefix, and
 * PageLoadContext bundles the lines, cursor, token and task of one page load together with its
 * owning form.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridLoadContext2
        {
            /// <summary>
            /// Reads LoadTask, ResultTable and Grid from this context and writes
            /// Owner.cancellationSource, Owner.Bindings, Owner.SortColumn and RowCount. Every flag,
            /// mode and threshold comes from Constants.GetResourceId, so the outcome follows those
            /// ids as much as this code.
            /// </summary>
            public void PopulateGrid()
            {
                // Overwrites the form's token source with the one Holder44 keeps; the earlier
                // source is not disposed here.
                Owner.cancellationSource = Holder44.TokenSource;
                LoginForm.Invoke(Owner.progressBar, Constants.GetResourceId(93404));
                ControlVisibility.Invoke(Owner.progressBar, Constants.GetResourceId(93408) != 0);
                Owner.Pager.isVisible = Constants.GetResourceId(93412) != 0;
                ControlEnabler.Invoke(Owner.Pager, Constants.GetResourceId(93416) != 0);
                // Both checks compare the same LoadTask value against different resource ids. The
                // first only sets the two buttons and the second guards all binding, so on one
                // call both may apply, or neither.
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(93420))
                {
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(93424) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(93428) != 0);
                }
                if (HashRing.Invoke(LoadTask) != Constants.GetResourceId(93432))
                {
                    // A fresh binding object is stored on Owner before it is wired up, so the grid
                    // and the navigator share one source and the earlier Owner.Bindings is
                    // replaced.
                    Owner.Bindings = DataTableFactory.Get();
                    DataSourceBinder.Invoke(Owner.Bindings, ResultTable);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator, Owner.Bindings);
                    // RowCount is read back from the grid after binding, not from ResultTable, and
                    // feeds both the timing message and the threshold test.
                    RowCount = SharedInstanceHolder052.Invoke(Grid);
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
                    // At or below this threshold the grid stays bound, but panels, sort and
                    // columns are left untouched; the buttons below are still set.
                    if (RowCount > Constants.GetResourceId(93436))
                    {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(93440) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(93444));
                        ControlEnabler.Invoke(Owner.topPanel, Constants.GetResourceId(93448) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel2, Constants.GetResourceId(93452) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel, Constants.GetResourceId(93456) != 0);
                        ControlEnabler.Invoke(Owner.rightPanel2, Constants.GetResourceId(93460) != 0);
                        // The same key 51873 is later given an auto-size mode through
                        // column(51873).
                        Owner.SortColumn = ResourceStrings.GetKey(51873);

                        var columns = InstanceHolder121.Invoke(Grid);
                        // The loop start index is one of two resource ids, chosen by whether the
                        // first column matches the name behind key 3070.
                        int firstColumn = ExplorerSlot110.Get(StaticHolder058.Invoke(RowAccessor.Invoke(columns, Constants.GetResourceId(93464))), ResourceStrings.GetKey(3070))
                            ? Constants.GetResourceId(93472)
                            : Constants.GetResourceId(93468);
                        int columnCount = RowCountGetter.Invoke(Grid);
                        // The stride is a resource id, and the upper bound is whatever
                        // RowCountGetter returns for the grid.
                        for (int index = firstColumn; index < columnCount; index += Constants.GetResourceId(93476))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(columns, index))), SelfHolder392.Get());
                        }

                        // The flag maps the selection check to one of two ids and then tests that
                        // id for non-zero, so it depends on the ids as well as on the selection.
                        // When it is false, the grid is sorted by Owner.SortColumn.
                        bool hasSelection = (SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(93484) : Constants.GetResourceId(93480)) != 0;
                        if (!hasSelection)
                        {
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(columns, Owner.SortColumn), (ListSortDirection)Constants.GetResourceId(93488));
                        }
                        // Queried again instead of reusing hasSelection, so it sees the grid as it
                        // is after SortApplier may have run.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Get());
                        }

                        // Looks a column up by the name behind a ResourceStrings key each time the
                        // lambda is called, so column(51888) below is resolved three times.
                        Func<int, DataGridViewColumn> column = key => ColumnResolver.Invoke(columns, ResourceStrings.GetKey(key));
                        BinderHolder.Invoke(column(6583), Constants.GetResourceId(93492) != 0);
                        BinderHolder.Invoke(column(51852), Constants.GetResourceId(93496) != 0);
                        ClockFace.Invoke(column(51873), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93500));
                        SelfHolder322.Invoke(column(51888), ResourceStrings.GetKey(385141));
                        ClockFace.Invoke(column(51888), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93504));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column(51888)), ResourceStrings.GetKey(385158));
                        ClockFace.Invoke(column(9518), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93508));
                        SelfHolder322.Invoke(column(51917), ResourceStrings.GetKey(385163));
                        ClockFace.Invoke(column(51917), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93512));
                        ClockFace.Invoke(column(51938), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93516));
                        ClockFace.Invoke(column(51963), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93520));
                        ClockFace.Invoke(column(51974), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93524));
                        ClockFace.Invoke(column(51991), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93528));
                        SelfHolder322.Invoke(column(52008), ResourceStrings.GetKey(385186));
                        ClockFace.Invoke(column(52008), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93532));
                        SelfHolder322.Invoke(column(52027), ResourceStrings.GetKey(385207));
                        ClockFace.Invoke(column(52027), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93536));
                        SelfHolder322.Invoke(column(52081), ResourceStrings.GetKey(385238));
                        ClockFace.Invoke(column(52081), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93540));
                        ClockFace.Invoke(column(52257), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93544));
                        SelfHolder322.Invoke(column(52202), ResourceStrings.GetKey(385263));
                    }
                    // Runs after every bind, whatever the row count.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(93548) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(93552) != 0);
                }
                // Runs on every call whichever branch was taken, and the status text is set last.
                SelfHolder08.Invoke(Owner.pageSizeBox, Constants.GetResourceId(93556) != 0);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }

            /// <summary>
            /// Pairs a prefix with a lookup in the form's shared localizedStrings.
            /// </summary>
            private sealed class ColumnValueSelector
            {
                public GridLoadContext2 Context;
                public string Prefix;

                /// <summary>
                /// The code goes by ref to CodeReader and is then formatted. It is combined with
                /// the entry found under Prefix, and BlockPool's result is returned.
                /// </summary>
                public string Select(ushort code)
                {
                    return BlockPool.Invoke(SelfHolder1322.Invoke(DropTarget.Invoke(MainForm.localizedStrings, Prefix), CodeFormatter.Get(CodeReader.Get(ref code))));
                }
            }
        }

        private sealed partial class PageLoadContext
        {
            public string[] ColumnNames;
            public string[] ColumnValues;
            public string Description;
            public string FileName;
            public string Title;
            public StringBuilder Log;
            /// <summary>
            /// Lines is read with Index as the position within it.
            /// </summary>
            public string[] Lines;
            public int Index;
            /// <summary>
            /// CancelToken and LoadTask tie this context to a single load, and Owner is the form it
            /// reports back to.
            /// </summary>
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

/*
 * Finishes a drive query once its load task has stopped, updating the owning form from the task's
 * status read through TaskStatus2. One status, taken only while Tasks2 reports false for the
 * form's cancellationSource, shows a report message and toggles a set of controls. A second status
 * hands off to the form's InitializeControls2. A third binds ResultTable to the grid and
 * navigator, counts rows, and lays out columns when the count passes a threshold. On every path
 * cancellationSource is reset to LoadPhases.Default, and the status text is set at the end unless
 * an earlier branch has returned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DriveQueryState
        {
            /// <summary>
            /// Reads LoadTask's status up to three times and compares it with separate resource
            /// values, so which branch runs depends only on those values and on the cancellation
            /// check.
            /// </summary>
            public void ConfigureGrid()
            {
                // These two progress updates run before any branch, so they apply on every path,
                // including both early returns.
                Owner.Progress.AutoSizeEnabled = Ints.GetResourceId(99648) != 0;
                Enabling.Invoke(Owner.Progress, Ints.GetResourceId(99652) != 0);
                // When Tasks2 reports true for cancellationSource, the report branch is skipped
                // even if the status matches, and control goes straight to the shared reset below.
                if (!Tasks2.Invoke(Owner.cancellationSource))
                {
                    if (TaskStatus2.Invoke(LoadTask) == Ints.GetResourceId(99656))
                    {
                        // The context keeps this state as its parent and the message chosen below,
                        // so Report can later read both.
                        LoadContext context = new LoadContext();
                        context.parent = this;
                        // Reset here because the early return below skips the reset done after the
                        // branch.
                        Owner.cancellationSource = LoadPhases.Default;

                        // The message is one of two resource strings; when GraphSegment returns
                        // true, it is built from a key combined with ComputerName.
                        context.message = GraphSegment.Invoke(EmptyValues.Create(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Create(ResourceStrings.GetKey(404692), ComputerName) : ResourceStrings.GetKey(404472);

                        // Report is passed as a delegate, and the message is assigned above before
                        // it is handed over.
                        Holder18.Invoke(Owner.messageLabel, new Action(context.Report));

                        Owner.Busy.SetValue(Ints.GetResourceId(99660) != 0);

                        SelfHolder08.Invoke(Owner.pageSelector, Ints.GetResourceId(99664) != 0);
                        SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(99668) != 0);
                        SelfHolder08.Invoke(Owner.browseButton4, Ints.GetResourceId(99672) != 0);
                        SelfHolder08.Invoke(Owner.filterPanel2, Ints.GetResourceId(99676) != 0);
                        SelfHolder08.Invoke(Owner.filterPanel3, Ints.GetResourceId(99680) != 0);
                        SelfHolder08.Invoke(Owner.footerPanel4, Ints.GetResourceId(99684) != 0);
                        SelfHolder08.Invoke(Owner.footerPanel3, Ints.GetResourceId(99688) != 0);
                        // Returning here skips the final SetStatusText call, so this path leaves
                        // the status text unchanged.
                        return;
                    }
                }
                Owner.cancellationSource = LoadPhases.Default;
                // The message label is cleared only when its current text matches this resource
                // string; any other text stays in place.
                if (ExplorerSlot110.Create(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                }
                if (TaskStatus2.Invoke(LoadTask) == Ints.GetResourceId(99692))
                {
                    // This status gives control to the form's own setup, and the return skips the
                    // grid work and the final status text.
                    Owner.InitializeControls2();
                    return;
                }
                if (TaskStatus2.Invoke(LoadTask) == Ints.GetResourceId(99696))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                    // A new Bindings object replaces the form's previous one, and the same object
                    // goes to both the grid and navigator2, so the two share one source.
                    Owner.Bindings = DataTableFactory.Create();
                    DataSourceBinder.Invoke(Owner.Bindings, ResultTable);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator2, Owner.Bindings);
                    // RowCount is read from the grid after the data source is set, so it reflects
                    // ResultTable; moving this above the binding would count the old data.
                    RowCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
                    // The timing message is built from the row count just read.
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
                    // Column layout runs only above this threshold; at or below it the grid is
                    // bound, but its columns and the panels below keep their current settings.
                    if (RowCount > Ints.GetResourceId(99700))
                    {
                        Enabling.Invoke(Grid, Ints.GetResourceId(99704) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Ints.GetResourceId(99708));
                        Enabling.Invoke(Owner.FilterPanel, Ints.GetResourceId(99712) != 0);
                        Enabling.Invoke(Owner.FooterPanel2, Ints.GetResourceId(99716) != 0);
                        Enabling.Invoke(Owner.GridPanel, Ints.GetResourceId(99720) != 0);
                        Enabling.Invoke(Owner.footerPanel, Ints.GetResourceId(99724) != 0);

                        var columns = InstanceHolder121.Invoke(Grid);
                        // The starting index is one of two resource values, chosen by comparing
                        // text taken from the column at a resource-given index with a resource
                        // string.
                        int firstIndex = ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(columns, Ints.GetResourceId(99728)))), ResourceStrings.GetKey(3070)) ? Ints.GetResourceId(99736) : Ints.GetResourceId(99732);
                        // The for initializer reads the bound once, so the loop count is fixed
                        // before the first pass; i advances by a resource-given step.
                        for (int count = RowCountGetter.Invoke(Grid), i = firstIndex; i < count; i += Ints.GetResourceId(99740))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(columns, i))), SelfHolder392.Create());
                        }
                        // flag is one of two resource values narrowed to a byte, picked by whether
                        // the grid has a selected item, so the sort below runs or not based on
                        // those values rather than on the selection itself.
                        bool flag = (byte)(SelectedItemGetter.Invoke(Grid) != null ? Ints.GetResourceId(99748) : Ints.GetResourceId(99744)) != 0;
                        if (!flag)
                        {
                            // The sort direction is a resource value cast to ListSortDirection,
                            // and the sort is applied before the selected-item check that follows.
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108178)), (ListSortDirection)Ints.GetResourceId(99752));
                        }
                        // The selection is read again after the possible sort rather than reusing
                        // the earlier result.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Create());
                        }
                        SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(99756) != 0);
                        // The same column key is given a header-like string and a sizing mode
                        // further down.
                        Owner.SortColumn = ResourceStrings.GetKey(108195);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6583)), Ints.GetResourceId(99760) != 0);
                        SignalFilter.Invoke(RowAccessor.Invoke(columns, Ints.GetResourceId(99764)), Ints.GetResourceId(99768));
                        SelfHolder01.Invoke(RowAccessor.Invoke(columns, Ints.GetResourceId(99772)), (DataGridViewTriState)Ints.GetResourceId(99776));
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108223)), Ints.GetResourceId(99780) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108242)), Ints.GetResourceId(99784) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108263)), Ints.GetResourceId(99788) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108284)), Ints.GetResourceId(99792) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108307)), Ints.GetResourceId(99796) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108334)), Ints.GetResourceId(99800) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108363)), Ints.GetResourceId(99804) != 0);
                        // Each ClockFace call casts a resource value to
                        // DataGridViewAutoSizeColumnMode, so a column's sizing mode is set
                        // entirely by that value.
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(71220)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99808));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108161)), ResourceStrings.GetKey(97299));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108161)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99812));
                        // The column that may have been sorted above is configured three times in
                        // a row, once each through SelfHolder322, SelfHolder242 and ClockFace.
                        SelfHolder322.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108178)), ResourceStrings.GetKey(405132));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108178))), ResourceStrings.GetKey(405163));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108178)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99816));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108195)), ResourceStrings.GetKey(405208));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108195)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99820));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(42477)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99824));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(50918)), ResourceStrings.GetKey(359086));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(50918)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99828));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(108210)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99832));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(10934)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99836));
                        ClockFace.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(14201)), (DataGridViewAutoSizeColumnMode)Ints.GetResourceId(99840));
                        // HandleCellClick is called directly with an argument built from two
                        // resource values, so the form's cell-click handling runs once without a
                        // user click.
                        Owner.HandleCellClick(Grid, SharedInstanceHolder087.Create(Ints.GetResourceId(99844), Ints.GetResourceId(99848)));
                    }
                    // These toggles run whether or not the threshold was passed, and this
                    // loadButton call overrides the one made inside the column branch.
                    SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(99852) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Ints.GetResourceId(99856) != 0);
                    Owner.Busy.SetValue(Ints.GetResourceId(99860) != 0);
                    SelfHolder08.Invoke(Owner.pageSelector, Ints.GetResourceId(99864) != 0);
                    SelfHolder08.Invoke(Owner.browseButton4, Ints.GetResourceId(99868) != 0);
                    SelfHolder08.Invoke(Owner.filterPanel2, Ints.GetResourceId(99872) != 0);
                    SelfHolder08.Invoke(Owner.filterPanel3, Ints.GetResourceId(99876) != 0);
                    SelfHolder08.Invoke(Owner.footerPanel4, Ints.GetResourceId(99880) != 0);
                    SelfHolder08.Invoke(Owner.footerPanel3, Ints.GetResourceId(99884) != 0);
                }
                // Reached after the bind branch, or when the status matches none of the three
                // values; the two early returns never get here.
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }
        }
    }
}

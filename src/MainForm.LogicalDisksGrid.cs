/*
 * LoadResults finishes a grid load on the form after LoadTask has run. It first updates the
 * progress control, then looks at the owner's cancellation source and at the outcome of LoadTask
 * to pick one of three paths. One path posts a status message to the label through a
 * StatusCallback. One calls InitializeControls2. The last binds ResultTable into the grid and sets
 * up its columns and buttons. Each path replaces Owner.cancellationSource with
 * Holder44.TokenSource, and only the binding path reaches the final hand-off of the selected value
 * and the status text update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridLoadState
        {
            public void LoadResults()
            {
                // The progress control is updated before any branch, so it changes whatever the
                // load outcome turns out to be.
                Owner.Progress.AutoSizeEnabled = Constants.GetResourceId(105136) != 0;
                ControlEnabler.Invoke(Owner.Progress, Constants.GetResourceId(105140) != 0);
                // The early message path is considered only when SelfHolder89 returns false for
                // the current cancellation source; otherwise control falls through to the common
                // reset below.
                if (!SelfHolder89.Invoke(Owner.cancellationSource))
                {
                    // HashRing.Invoke(LoadTask) is compared against a fixed id to recognise this
                    // outcome; the same call is made again for each later comparison.
                    if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(105144))
                    {
                        // The message and a back reference go into a separate object, because the
                        // label is updated later through a delegate rather than directly here.
                        StatusCallback callback = new StatusCallback();
                        callback.State = this;
                        Owner.cancellationSource = Holder44.TokenSource;
                        // When GraphSegment.Invoke accepts EmptyValues.Call() against the key, the
                        // message is built from FilterText by ExplorerSlot114; otherwise a fixed
                        // keyed string is used.
                        callback.StatusMessage = GraphSegment.Invoke(EmptyValues.Call(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Call(ResourceStrings.GetKey(404692), FilterText) : ResourceStrings.GetKey(404472);
                        // ApplyStatus runs through Holder18 with the label, so StatusMessage must
                        // be set before this call.
                        Holder18.Invoke(Owner.messageLabel, new Action(callback.ApplyStatus));
                        SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(105148) != 0);
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(105152) != 0);
                        SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(105156) != 0);
                        SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(105160) != 0);
                        SelfHolder08.Invoke(Owner.selectedItem, Constants.GetResourceId(105164) != 0);
                        // Returning here skips the value hand-off and SetStatusText at the end of
                        // the method.
                        return;
                    }
                }
                Owner.cancellationSource = Holder44.TokenSource;
                // The label is cleared only when its current text, read through
                // ComponentHolder111, matches the keyed string; any other message stays.
                if (ExplorerSlot110.Call(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                }
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(105168))
                {
                    // InitializeControls2 takes over this outcome, and the return skips the final
                    // value hand-off and status update.
                    Owner.InitializeControls2();
                    return;
                }
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(105172))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                    // A fresh Bindings object is made on each load, and the grid and navigator2
                    // are both given this one instance after ResultTable is bound to it.
                    Owner.Bindings = DataTableFactory.Call();
                    DataSourceBinder.Invoke(Owner.Bindings, ResultTable);
                    GridDataSourceSetter.Invoke(ResultGrid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator2, Owner.Bindings);
                    // RowCount is read from the grid after binding, and it feeds both the timing
                    // message and the threshold check below.
                    RowCount = RecordFile.Invoke(SelfHolder30.Invoke(ResultGrid));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
                    // Column setup runs only when RowCount exceeds the threshold; an empty or
                    // short result skips it, but the buttons below are still toggled.
                    if (RowCount > Constants.GetResourceId(105176))
                    {
                        ControlEnabler.Invoke(ResultGrid, Constants.GetResourceId(105180) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(ResultGrid), Constants.GetResourceId(105184));
                        ControlEnabler.Invoke(Owner.FilterPanel, Constants.GetResourceId(105188) != 0);
                        ControlEnabler.Invoke(Owner.FooterPanel2, Constants.GetResourceId(105192) != 0);
                        ControlEnabler.Invoke(Owner.GridPanel, Constants.GetResourceId(105196) != 0);
                        ControlEnabler.Invoke(Owner.footerPanel, Constants.GetResourceId(105200) != 0);
                        // The starting index depends on whether the value read at a fixed row
                        // position matches key 3070, so one leading entry can be left out of the
                        // loop.
                        int startIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), Constants.GetResourceId(105204)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(105212) : Constants.GetResourceId(105208);
                        int columnCount = RowCountGetter.Invoke(ResultGrid);
                        // The loop bound comes from RowCountGetter and the step is a constant, so
                        // entries from startIndex up to that bound are each given
                        // SelfHolder392.Call().
                        for (int index = startIndex; index < columnCount; index += Constants.GetResourceId(105216))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), index))), SelfHolder392.Call());
                        }
                        // The flag depends only on whether SelectedItemGetter returns null; when
                        // it ends up false, a default sort on column key 134504 is applied.
                        bool hasSortedColumn = (SelectedItemGetter.Invoke(ResultGrid) != null ? Constants.GetResourceId(105224) : Constants.GetResourceId(105220)) != 0;
                        if (!hasSortedColumn)
                        {
                            SortApplier.Invoke(ResultGrid, ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134504)), (ListSortDirection)Constants.GetResourceId(105228));
                        }
                        // SelectedItemGetter is read again because the sort above may have changed
                        // its result.
                        if (SelectedItemGetter.Invoke(ResultGrid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(ResultGrid))), AscendingSortProvider.Call());
                        }
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(105232) != 0);
                        // SortColumn is set to the same key whose column gets a header text and an
                        // autosize mode below.
                        Owner.SortColumn = ResourceStrings.GetKey(134458);
                        // Each column setting resolves the column again by its key through
                        // ColumnResolver, so a missing key affects only the line that names it.
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(105236) != 0);
                        SignalFilter.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), Constants.GetResourceId(105240)), Constants.GetResourceId(105244));
                        SelfHolder01.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), Constants.GetResourceId(105248)), (DataGridViewTriState)Constants.GetResourceId(105252));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134441)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105256));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134458)), ResourceStrings.GetKey(417127));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134458)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105260));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(99903)), ResourceStrings.GetKey(417152));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(99903)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105264));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(98675)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105268));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134479)), ResourceStrings.GetKey(417177));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134479))), ResourceStrings.GetKey(417196));
                        AlignmentSetter.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134479))), (DataGridViewContentAlignment)Constants.GetResourceId(105272));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134479)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105276));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134504))), ResourceStrings.GetKey(9817));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134504)), ResourceStrings.GetKey(417201));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(134504)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105280));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(10934)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(105284));
                        // HandleCellClick is called with values built by SharedInstanceHolder087,
                        // so the normal click handling runs once without user input.
                        Owner.HandleCellClick(ResultGrid, SharedInstanceHolder087.Call(Constants.GetResourceId(105288), Constants.GetResourceId(105292)));
                    }
                    // These toggles run on every load that reaches this branch, whether or not the
                    // column setup above ran.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(105296) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(105300) != 0);
                    SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(105304) != 0);
                    SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(105308) != 0);
                    SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(105312) != 0);
                }
                // SecondarySearchBox takes precedence; selectedItem is handed on only when
                // StaticHolder059 rejects the search box and accepts it.
                if (StaticHolder059.Invoke(Owner.SecondarySearchBox))
                {
                    ComponentHolder084.Invoke(Owner.SecondarySearchBox.Value);
                }
                else if (StaticHolder059.Invoke(Owner.selectedItem))
                {
                    ComponentHolder084.Invoke(Owner.selectedItem.Value);
                }
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }

            /// <summary>
            /// Holds the load state and the chosen message until the delegate posted from
            /// LoadResults runs.
            /// </summary>
            private sealed class StatusCallback
            {
                public GridLoadState State;
                public string StatusMessage;

                /// <summary>
                /// Holder1132 is applied with ReadyMessages.Call() before the text is set, so the
                /// label text is always the stored StatusMessage.
                /// </summary>
                public void ApplyStatus()
                {
                    Holder1132.Invoke(State.Owner.messageLabel, ReadyMessages.Call());
                    ControlTextSetter.Invoke(State.Owner.messageLabel, StatusMessage);
                }
            }
        }
    }
}

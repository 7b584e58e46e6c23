/*
 * Finishes a load on the owning MainForm once a background load step ends, and updates its
 * controls for one of several outcomes. The outcome comes from comparing HashRing's value for
 * CountTask with resource ids, after checking the form's cancellation source. One branch posts a
 * message through a StatusUpdater and returns early. Another branch calls InitializeControls2 and
 * returns. A third binds Table to the grid, then sets up columns, sorting and panels. Every path
 * that does not return early ends by giving focus-related handling to one search control and
 * setting the status text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
   public sealed partial class MainForm :Form
    {
        private sealed partial class LoadState6
        {
            public void OnLoadCompleted()
            {
                // Both progress settings are read from resource ids, so this method has no fixed
                // on/off values; any id that resolves to 0 means false.
                Owner.Progress.AutoSizeEnabled = Constants.GetResourceId(101084) != 0;
                ControlEnabler.Invoke(Owner.Progress, Constants.GetResourceId(101088) != 0);

                if (!SelfHolder89.Invoke(Owner.cancellationSource))
                {
                    if (HashRing.Invoke(CountTask) == Constants.GetResourceId(101092))
                    {
                        StatusUpdater updater = new StatusUpdater();
                        updater.State = this;
                        Owner.cancellationSource = Holder44.Default;
                        // The message depends on the GraphSegment test: when it holds, key 404692
                        // is formatted with FilterText; otherwise key 404472 is used as it is.
                        updater.Message2 = GraphSegment.Invoke(EmptyValues.Call(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Call(ResourceStrings.GetKey(404692), FilterText) : ResourceStrings.GetKey(404472);
                        Holder18.Invoke(Owner.messageLabel, new Action(updater.Apply));
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(101096) != 0);
                        SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(101100) != 0);
                        SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(101104) != 0);
                        if (Owner.filterEnabled)
                        {
                            SelfHolder08.Invoke(Owner.historyList, Constants.GetResourceId(101108) != 0);
                        }
                        SelfHolder08.Invoke(Owner.selectedItem, Constants.GetResourceId(101112) != 0);
                        ComponentHolder084.Invoke(Owner.selectedItem);
                        // The selected item's text is passed through StaticHolder043, and the
                        // result is applied to its Value2 before InstanceHolder087 works on that
                        // same Value2.
                        StaticHolder054.Invoke(Owner.selectedItem.Value2, StaticHolder043.Invoke(ComponentHolder111.Invoke(Owner.selectedItem)));
                        InstanceHolder087.Invoke(Owner.selectedItem.Value2);
                        SelfHolder08.Invoke(Owner.exactMatchRadio, Constants.GetResourceId(101116) != 0);
                        SelfHolder08.Invoke(Owner.prefixMatchRadio, Constants.GetResourceId(101120) != 0);
                        if (SelfHolder48.Invoke(Owner.exactMatchRadio))
                        {
                            SelfHolder08.Invoke(Owner.selectedItem, Constants.GetResourceId(101124) != 0);
                        }
                        // Returning here skips the data binding and the focus and status work at
                        // the end of the method.
                        return;
                    }
                }

                Owner.cancellationSource = Holder44.Default;
                // The label is cleared only when the ExplorerSlot110 test on its current text
                // against key 192616 holds, so any other text stays.
                if (ExplorerSlot110.Call(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                }

                // HashRing is evaluated again for each comparison instead of being cached, so
                // every check reads the current value of CountTask.
                if (HashRing.Invoke(CountTask) == Constants.GetResourceId(101128))
                {
                    Owner.InitializeControls2();
                    return;
                }

                if (HashRing.Invoke(CountTask) == Constants.GetResourceId(101132))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                    // A fresh table from DataTableFactory replaces Owner.Bindings. The grid and
                    // navigator2 are then pointed at this new object, so all three share one
                    // binding source.
                    Owner.Bindings = DataTableFactory.Call();
                    DataSourceBinder.Invoke(Owner.Bindings, Table);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator2, Owner.Bindings);
                    // RowCount is taken from the grid after binding and drives both the timing
                    // message and the threshold check below.
                    RowCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
                    ControlEnabler.Invoke(Owner.hintLabel2, Constants.GetResourceId(101136) != 0);
                    ControlEnabler.Invoke(Owner.selectedItem, Constants.GetResourceId(101140) != 0);

                    if (RowCount > Constants.GetResourceId(101144))
                    {
                        ControlTextSetter.Invoke(Owner.detailsGroup3, StringFormatter2.Call(ResourceStrings.GetKey(408615), Name, Description, Timestamp));
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(101148) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(101152));
                        ControlEnabler.Invoke(Owner.FilterPanel, Constants.GetResourceId(101156) != 0);
                        ControlEnabler.Invoke(Owner.FooterPanel2, Constants.GetResourceId(101160) != 0);
                        ControlEnabler.Invoke(Owner.GridPanel, Constants.GetResourceId(101164) != 0);
                        ControlEnabler.Invoke(Owner.footerPanel, Constants.GetResourceId(101168) != 0);

                        // The loop's starting row is one of two ids, chosen by testing the value
                        // at row index id 101172 against key 3070.
                        int firstRow = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(101172)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(101180) : Constants.GetResourceId(101176);
                        int rowTotal = RowCountGetter.Invoke(Grid);
                        // The loop steps by id 101184 and stops before RowCountGetter's total, so
                        // a start at or past the total runs no iterations.
                        for (int rowIndex = firstRow; rowIndex < rowTotal; rowIndex += Constants.GetResourceId(101184))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), rowIndex))), SelfHolder392.Call());
                        }

                        // The flag is not the null test itself: each outcome maps to its own
                        // resource id, and the flag is true when that id is nonzero.
                        bool hasSelection = (SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(101192) : Constants.GetResourceId(101188)) != 0;
                        if (!hasSelection)
                        {
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(112585)), (ListSortDirection)Constants.GetResourceId(101196));
                        }
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Call());
                        }

                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(101200) != 0);
                        Owner.SortColumn = ResourceStrings.GetKey(112585);

                        // Each of these four columns is found by key and gets its own flag from a
                        // separate resource id.
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(101204) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(98719)), Constants.GetResourceId(101208) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(33243)), Constants.GetResourceId(101212) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(112556)), Constants.GetResourceId(101216) != 0);

                        // Six columns get auto-size modes cast straight from resource ids; an id
                        // with no matching DataGridViewAutoSizeColumnMode value is still cast
                        // without a check.
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(33297)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(101220));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(97286)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(101224));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(112585)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(101228));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(112606)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(101232));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(112637)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(101236));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(112670)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(101240));

                        // The form's cell-click handler is called directly, with arguments built
                        // from ids 101244 and 101248, so the grid goes through the same handling a
                        // click would give it.
                        Owner.HandleCellClick(Grid, SharedInstanceHolder087.Call(Constants.GetResourceId(101244), Constants.GetResourceId(101248)));
                    }

                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(101252) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(101256) != 0);
                    SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(101260) != 0);
                    SelfHolder08.Invoke(Owner.selectedItem, Constants.GetResourceId(101264) != 0);
                    if (Owner.filterEnabled)
                    {
                        SelfHolder08.Invoke(Owner.historyList, Constants.GetResourceId(101268) != 0);
                    }
                    SelfHolder08.Invoke(Owner.exactMatchRadio, Constants.GetResourceId(101272) != 0);
                    SelfHolder08.Invoke(Owner.prefixMatchRadio, Constants.GetResourceId(101276) != 0);
                }

                // SecondarySearchBox takes priority; selectedItem is handled only when the first
                // test fails, so at most one control gets ComponentHolder084.
                if (StaticHolder059.Invoke(Owner.SecondarySearchBox))
                {
                    ComponentHolder084.Invoke(Owner.SecondarySearchBox.Value2);
                }
                else if (StaticHolder059.Invoke(Owner.selectedItem))
                {
                    ComponentHolder084.Invoke(Owner.selectedItem.Value2);
                }

                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }

            private sealed class StatusUpdater
            {
                /// <summary>
                /// Gives Apply access to the owning form through State.Owner.
                /// </summary>
                public LoadState6 State;
                public string Message2;

                public void Apply()
                {
                    // Holder1132 runs on the label before the text is set, so Message2 is the last
                    // text written to the label.
                    Holder1132.Invoke(State.Owner.messageLabel, ReadyMessages.Call());
                    ControlTextSetter.Invoke(State.Owner.messageLabel, Message2);
                }
            }
        }
    }
}

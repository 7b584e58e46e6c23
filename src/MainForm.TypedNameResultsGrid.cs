/*
 * Drives one step of a form's loading flow from the nested FormLoader, picking a branch by
 * comparing HashRing.Invoke(LoadTask) with resource-id constants. One branch queues a LoadState on
 * messageLabel and returns, another hands off to Owner.InitializeControls2 and returns, and a
 * third binds ResultTable to Grid through Owner.Bindings and, when RowCount passes a threshold,
 * sets up Grid's columns, sort and panels. Both Owner.cancellationSource and the loader's RowCount
 * are shared with Owner and other FormLoader members. Every path that does not return early ends
 * by passing Owner.selectedItem.Value2 to ComponentHolder084 and setting the status text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class FormLoader
        {
            public void Initialize()
            {
                // The AutoSizeEnabled flag and the ControlEnabler call below both run before any
                // branch, so each path, including the early returns, starts with Progress in the
                // same state.
                Owner.Progress.AutoSizeEnabled = Constants.GetResourceId(103500) != 0;
                ControlEnabler.Invoke(Owner.Progress, Constants.GetResourceId(103504) != 0);
                // The first branch is taken only when SelfHolder89 returns false for the current
                // cancellationSource and LoadTask matches 103508; if either test fails, control
                // falls through to the general path at 36.
                if (!SelfHolder89.Invoke(Owner.cancellationSource))
                {
                    if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(103508))
                    {
                        // LoadState carries this loader as Actions and the chosen Text, so its
                        // Apply method can run later through Holder18 without capturing locals.
                        LoadState state = new LoadState();
                        state.Actions = this;
                        // cancellationSource is replaced here as well as at 36, so Owner holds
                        // Holder44.TokenSource whichever way Initialize leaves.
                        Owner.cancellationSource = Holder44.TokenSource;
                        // Text is the ExplorerSlot114 result built from key 404692 and
                        // ComputerName when GraphSegment accepts EmptyValues.Call() with key
                        // 404465; otherwise it is the plain string for key 404472.
                        state.Text = GraphSegment.Invoke(EmptyValues.Call(), ResourceStrings.GetKey(404465))
                            ? ExplorerSlot114.Call(ResourceStrings.GetKey(404692), ComputerName)
                            : ResourceStrings.GetKey(404472);
                        // Apply is passed as an Action delegate rather than called here, so the
                        // label is updated when Holder18 invokes it, not inside this statement.
                        Holder18.Invoke(Owner.messageLabel, new Action(state.Apply));
                        // These five SelfHolder08 calls match the five at 134 to 139 but read
                        // different constants, so this branch can leave the controls in a
                        // different state from a finished load.
                        SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(103512) != 0);
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(103516) != 0);
                        SelfHolder08.Invoke(Owner.advancedPanel, Constants.GetResourceId(103520) != 0);
                        SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(103524) != 0);
                        SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(103528) != 0);
                        // This status update repeats the one at 142 because the return below skips
                        // the end of the method.
                        Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
                        return;
                    }
                }
                Owner.cancellationSource = Holder44.TokenSource;
                // messageLabel is reset here only when ExplorerSlot110 matches its current value
                // against key 192616; the 103536 branch at 48 resets it whatever it holds.
                if (ExplorerSlot110.Call(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                }
                // HashRing.Invoke(LoadTask) is evaluated again for each comparison instead of
                // once, and this branch returns before selectedItem and the status text are
                // handled.
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(103532))
                {
                    Owner.InitializeControls2();
                    return;
                }
                // The binding chain runs in a fixed order: a new Bindings object from
                // DataTableFactory gets ResultTable, then becomes Grid's data source and the
                // navigator's source, so Grid and navigator2 share one binding.
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(103536))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                    Owner.Bindings = DataTableFactory.Call();
                    DataSourceBinder.Invoke(Owner.Bindings, ResultTable);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator2, Owner.Bindings);
                    // RowCount is a loader field, not a local, so the count computed from Grid
                    // stays visible to other FormLoader members after this call.
                    RowCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
                    // Column setup below runs only when RowCount exceeds constant 103540; when it
                    // does not, the grid keeps its bound defaults and only the control updates at
                    // 134 to 139 follow.
                    if (RowCount > Constants.GetResourceId(103540))
                    {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(103544) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(103548));
                        ControlEnabler.Invoke(Owner.FilterPanel, Constants.GetResourceId(103552) != 0);
                        ControlEnabler.Invoke(Owner.FooterPanel2, Constants.GetResourceId(103556) != 0);
                        ControlEnabler.Invoke(Owner.GridPanel, Constants.GetResourceId(103560) != 0);
                        ControlEnabler.Invoke(Owner.footerPanel, Constants.GetResourceId(103564) != 0);

                        var columns = InstanceHolder121.Invoke(Grid);
                        // The loop's start index depends on whether the value derived from the
                        // column at index 103568 matches key 3070, so that column can be left out
                        // of the loop.
                        int firstColumn = ExplorerSlot110.Call(
                                BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(columns, Constants.GetResourceId(103568)))),
                                ResourceStrings.GetKey(3070))
                            ? Constants.GetResourceId(103576)
                            : Constants.GetResourceId(103572);
                        int columnCount = RowCountGetter.Invoke(Grid);
                        // The upper bound comes from RowCountGetter on Grid and the step from
                        // constant 103580, so the loop visits firstColumn, firstColumn plus the
                        // step, and so on while below that count.
                        for (int index = firstColumn; index < columnCount; index += Constants.GetResourceId(103580))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(columns, index))), SelfHolder392.Call());
                        }

                        // hasSortedColumn maps a non-null SelectedItemGetter result to constant
                        // 103588 and null to 103584, then tests the chosen value against zero.
                        bool hasSortedColumn = (SelectedItemGetter.Invoke(Grid) != null
                            ? Constants.GetResourceId(103588)
                            : Constants.GetResourceId(103584)) != 0;
                        var keyColumn = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(80555));
                        if (!hasSortedColumn)
                        {
                            // SortApplier is called only when hasSortedColumn is false, with
                            // keyColumn and a ListSortDirection cast from constant 103592.
                            SortApplier.Invoke(Grid, keyColumn, (ListSortDirection)Constants.GetResourceId(103592));
                        }
                        // SelectedItemGetter is called again after the sort above, so this test
                        // sees the grid as it stands after any SortApplier call.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Call());
                        }
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(103596) != 0);
                        // SortColumn gets the same key 80555 used to resolve keyColumn, keeping
                        // Owner's recorded sort column in step with the sort applied to Grid.
                        Owner.SortColumn = ResourceStrings.GetKey(80555);
                        BinderHolder.Invoke(ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6583)), Constants.GetResourceId(103600) != 0);
                        SelfHolder322.Invoke(keyColumn, ResourceStrings.GetKey(414929));
                        ClockFace.Invoke(keyColumn, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103604));

                        // Each remaining column is looked up by its key, then given a
                        // SelfHolder322 string and a DataGridViewAutoSizeColumnMode cast from its
                        // own constant; the columns for keys 130598, 130625 and 130650 also get
                        // key 9817 through SelfHolder242 on StaticHolder091.
                        var column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(130571));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(414956));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103608));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(130598));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(414987));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(9817));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103612));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(42913));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103616));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6621));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(32970));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103620));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(130625));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415018));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(9817));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103624));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(130650));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415045));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(9817));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103628));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6712));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415080));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103632));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6638));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415099));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103636));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(128861));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415118));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(103640));

                        // Owner's cell-click handler is called directly, with an argument built
                        // from constants 103644 and 103648, so its click logic runs once after
                        // loading with no user click.
                        Owner.HandleCellClick(Grid, SharedInstanceHolder087.Call(Constants.GetResourceId(103644), Constants.GetResourceId(103648)));
                    }
                    // These calls run after every 103536 load, whether or not the column setup
                    // above ran.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(103652) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(103656) != 0);
                    SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(103660) != 0);
                    SelfHolder08.Invoke(Owner.advancedPanel, Constants.GetResourceId(103664) != 0);
                    SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(103668) != 0);
                    SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(103672) != 0);
                }
                // This step and the status update after it run after the general path and after
                // any load task other than 103532, but not after the early returns at 33 or 44.
                ComponentHolder084.Invoke(Owner.selectedItem.Value2);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }
        }
    }
}

using System;
using System.DirectoryServices.AccountManagement;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.ServiceProcess;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management;
using System.ComponentModel;
namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DeviceQuery
        {
            /// <summary>
            /// Runs when the background count and load finish, are cancelled or fail. It resets the
            /// busy state, then follows one of three paths chosen by CountTask's status: it
            /// restarts the load, reinitializes the controls, or binds the results.
            /// </summary>
            public void PopulateGrid()
            {
                OwnerForm.Progress.isBusy = 0 != Ints.GetResourceId(101564);
                Enabling.Invoke(OwnerForm.Progress, 0 != Ints.GetResourceId(101568));
                // A restart is only considered when Tasks2 reports false for the current
                // cancellation source. Otherwise the method falls through to the reset and
                // status-driven paths below.
                if (!Tasks2.Invoke(OwnerForm.cancellationSource)) {
                    // When CountTask ends in this status, a fresh LoadTask is started and the
                    // method returns before the cancellation source is reset below. The grid is
                    // not rebound, and the common status text at the end is not written.
                    if (TaskStatus2.Invoke(CountTask) == Ints.GetResourceId(101572)) {
                        MainForm.DeviceQuery.LoadTask task = new MainForm.DeviceQuery.LoadTask();
                        task.Owner = this;
                        // A new token source is taken before the load starts, so the new run is
                        // not cancelled by the source from the run that just ended.
                        OwnerForm.cancellationSource = LoadPhases.TokenSource;
                        // The message depends on the GraphSegment check. One branch includes
                        // FilterText in the message, the other uses a fixed resource string.
                        task.Message = GraphSegment.Invoke(EmptyValues.Call(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Call(ResourceStrings.GetKey(404692), FilterText) : ResourceStrings.GetKey(404472);
                        // The status message is reported through the message label's Invoke, so it
                        // reaches the label on the thread that owns it, not on the worker thread.
                        Holder18.Invoke(OwnerForm.messageLabel, new System.Action(task.Report));
                        OwnerForm.Busy.Set(0 != Ints.GetResourceId(101576));
                        SelfHolder08.Invoke(OwnerForm.pageSelector, 0 != Ints.GetResourceId(101580));
                        SelfHolder08.Invoke(OwnerForm.loadButton, 0 != Ints.GetResourceId(101584));
                        SelfHolder08.Invoke(OwnerForm.browseButton4, 0 != Ints.GetResourceId(101588));
                        SelfHolder08.Invoke(OwnerForm.filterPanel2, 0 != Ints.GetResourceId(101592));
                        SelfHolder08.Invoke(OwnerForm.filterPanel3, 0 != Ints.GetResourceId(101596));
                        SelfHolder08.Invoke(OwnerForm.footerPanel4, 0 != Ints.GetResourceId(101600));
                        SelfHolder08.Invoke(OwnerForm.footerPanel3, 0 != Ints.GetResourceId(101604));
                        return;
                    }
                }
                // On every path past the restart branch, the cancellation source is replaced so
                // later loads start with a fresh token.
                OwnerForm.cancellationSource = LoadPhases.TokenSource;
                // The message label is cleared only when it still holds this particular text, so
                // any other message stays visible.
                if (ExplorerSlot110.Call(ComponentHolder111.Invoke(OwnerForm.messageLabel), ResourceStrings.GetKey(192616))) {
                    ControlTextSetter.Invoke(OwnerForm.messageLabel, "");
                }
                // For this status, no results are bound. The controls are reinitialized and the
                // method returns early, which skips the final SetStatusText call.
                if (TaskStatus2.Invoke(CountTask) == Ints.GetResourceId(101608)) {
                    OwnerForm.InitializeControls2();
                    return;
                }
                if (TaskStatus2.Invoke(CountTask) == Ints.GetResourceId(101612)) {
                    ControlTextSetter.Invoke(OwnerForm.messageLabel, "");
                    // A new binding source is created on each completed load. The grid and
                    // navigator2 are both pointed at this same instance, which keeps paging and
                    // the grid in step.
                    OwnerForm.Bindings = DataTableFactory.Call();
                    DataSourceBinder.Invoke(OwnerForm.Bindings, ResultTable);
                    GridDataSourceSetter.Invoke(ResultGrid, OwnerForm.Bindings);
                    SelfHolder512.Invoke(OwnerForm.navigator2, OwnerForm.Bindings);
                    // ResultCount is read back from the grid after binding, so it reflects the
                    // rows the grid actually holds.
                    ResultCount = RecordFile.Invoke(SelfHolder30.Invoke(ResultGrid));
                    StatusTextSetter.Invoke(OwnerForm.statusLabel3, ExecutionTimer.BuildTimingMessage(ResultCount));
                    // Column setup, sorting and row styling happen only above this count
                    // threshold. The button and panel states after this block are applied either
                    // way.
                    if (ResultCount > Ints.GetResourceId(101616)) {
                        Enabling.Invoke(ResultGrid, 0 != Ints.GetResourceId(101620));
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(ResultGrid), Ints.GetResourceId(101624));
                        Enabling.Invoke(OwnerForm.FilterPanel, 0 != Ints.GetResourceId(101628));
                        Enabling.Invoke(OwnerForm.FooterPanel2, 0 != Ints.GetResourceId(101632));
                        Enabling.Invoke(OwnerForm.GridPanel, 0 != Ints.GetResourceId(101636));
                        Enabling.Invoke(OwnerForm.footerPanel, 0 != Ints.GetResourceId(101640));
                        // The first row may be skipped depending on a value read from a fixed row.
                        // The loop below then starts at index 0 or 1 accordingly.
                        int startIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), Ints.GetResourceId(101644)))), ResourceStrings.GetKey(3070)) ? Ints.GetResourceId(101652) : Ints.GetResourceId(101648);
                        int rowCount, rowIndex;
                        // The row count is taken once, before the loop starts, so rows added
                        // during the loop are not visited.
                        for (rowCount = RowCountGetter.Invoke(ResultGrid), rowIndex = startIndex; rowIndex < rowCount; rowIndex += Ints.GetResourceId(101656)) {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), rowIndex))), SelfHolder392.Call());
                        }
                        // A default sort is applied only when nothing is selected, so an existing
                        // selection keeps the grid's current order.
                        bool hasSelection = (byte)(SelectedItemGetter.Invoke(ResultGrid) != null ? Ints.GetResourceId(101664) : Ints.GetResourceId(101660)) != 0;
                        if (!hasSelection) {
                            SortApplier.Invoke(ResultGrid, ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108178)), (System.ComponentModel.ListSortDirection)Ints.GetResourceId(101668));
                        }
                        // The selection is checked again here, after the sort, because sorting can
                        // change which item is selected.
                        if (SelectedItemGetter.Invoke(ResultGrid) != null) {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(ResultGrid))), AscendingSortProvider.Call());
                        }
                        SelfHolder08.Invoke(OwnerForm.loadButton, 0 != Ints.GetResourceId(101672));
                        // SortColumn is set before the columns are configured, so that later sort
                        // and click handling use this column.
                        OwnerForm.SortColumn = ResourceStrings.GetKey(42477);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(6583)), Ints.GetResourceId(101676) != 0);
                        SignalFilter.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), Ints.GetResourceId(101680)), Ints.GetResourceId(101684));
                        SelfHolder01.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(ResultGrid), Ints.GetResourceId(101688)), (System.Windows.Forms.DataGridViewTriState)Ints.GetResourceId(101692));
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108223)), Ints.GetResourceId(101696) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108242)), Ints.GetResourceId(101700) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108263)), Ints.GetResourceId(101704) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108284)), Ints.GetResourceId(101708) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108307)), Ints.GetResourceId(101712) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108334)), Ints.GetResourceId(101716) != 0);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108363)), Ints.GetResourceId(101720) != 0);
                        // Each column is looked up by name through ColumnResolver. Renaming a
                        // column in ResultTable breaks these lookups.
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(71220)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101724));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108161)), ResourceStrings.GetKey(97299));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108161)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101728));
                        // This column is set up three ways: its header text, its cell style and
                        // its autosize mode.
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108178)), ResourceStrings.GetKey(405132));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108178))), ResourceStrings.GetKey(405163));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108178)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101732));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(113203)), ResourceStrings.GetKey(406564));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(113203)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101736));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(42477)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101740));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(108210)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101744));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(10934)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101748));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(ResultGrid), ResourceStrings.GetKey(14201)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Ints.GetResourceId(101752));
                        // A synthetic cell click is raised after setup so the form's click
                        // handling runs once for the initial row.
                        OwnerForm.HandleCellClick(ResultGrid, SharedInstanceHolder087.Call(Ints.GetResourceId(101756), Ints.GetResourceId(101760)));
                    }
                    // These button and panel states are applied on every completed load, including
                    // loads at or below the threshold.
                    SelfHolder08.Invoke(OwnerForm.loadButton, 0 != Ints.GetResourceId(101764));
                    SelfHolder08.Invoke(OwnerForm.browseButton2, 0 != Ints.GetResourceId(101768));
                    OwnerForm.Busy.Set(0 != Ints.GetResourceId(101772));
                    SelfHolder08.Invoke(OwnerForm.pageSelector, 0 != Ints.GetResourceId(101776));
                    SelfHolder08.Invoke(OwnerForm.browseButton4, 0 != Ints.GetResourceId(101780));
                    SelfHolder08.Invoke(OwnerForm.filterPanel2, 0 != Ints.GetResourceId(101784));
                    SelfHolder08.Invoke(OwnerForm.filterPanel3, 0 != Ints.GetResourceId(101788));
                    SelfHolder08.Invoke(OwnerForm.footerPanel4, 0 != Ints.GetResourceId(101792));
                    SelfHolder08.Invoke(OwnerForm.footerPanel3, 0 != Ints.GetResourceId(101796));
                }
                // The status text is set on every path that does not return early.
                OwnerForm.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }
        }
    }
}

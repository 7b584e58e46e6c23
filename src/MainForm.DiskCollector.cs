/*
 * Finishes a page load on the form's UI side after the load work has ended. `OnLoadPageCompleted`
 * first checks the owner's cancellation source and a value taken from `LoadTask`. On one outcome
 * it posts a status message through `StatusUpdater`, changes the enabled state of several controls
 * and stops there. Otherwise it either calls `InitializeControls2` or binds `PageTable` to `Grid`
 * and sets up its rows and columns. Every path swaps `Owner.cancellationSource` for
 * `Holder44.TokenSource` before it touches any controls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class DiskCollector
        {
            public void OnLoadPageCompleted()
            {
                Owner.Progress.AutoSizeEnabled = Constants.GetResourceId(104316) != 0;
                ControlEnabler.Invoke(Owner.Progress, Constants.GetResourceId(104320) != 0);
                // The early message path runs only when `SelfHolder89` returns false for the
                // current cancellation source. If it returns true, control falls straight through
                // to the reset and binding steps below.
                if (!SelfHolder89.Invoke(Owner.cancellationSource))
                {
                    // `HashRing.Invoke(LoadTask)` is evaluated afresh in each comparison (here and
                    // twice more below), not stored once. Each branch tests it against a different
                    // resource constant.
                    if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(104324))
                    {
                        // `StatusUpdater` carries this collector and the chosen message into the
                        // delegate, so `ShowStatus` can run later without parameters.
                        StatusUpdater updater = new StatusUpdater();
                        updater.State = this;
                        Owner.cancellationSource = Holder44.TokenSource;
                        // The message depends on whether `GraphSegment` matches
                        // `EmptyValues.Get()` against a resource key. On a match, the text comes
                        // from `ExplorerSlot114` with `Scope9`; otherwise it is a fixed resource
                        // string.
                        updater.Message = GraphSegment.Invoke(EmptyValues.Get(), ResourceStrings.GetKey(404465)) ? ExplorerSlot114.Get(ResourceStrings.GetKey(404692), Scope9) : ResourceStrings.GetKey(404472);
                        // `ShowStatus` is handed to `Holder18` as an `Action` together with
                        // `messageLabel`, instead of setting the label text directly at this
                        // point.
                        Holder18.Invoke(Owner.messageLabel, new System.Action(updater.ShowStatus));
                        SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(104328) != 0);
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(104332) != 0);
                        SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(104336) != 0);
                        SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(104340) != 0);
                        // Returning here skips the final `SetStatusText` call at the end of the
                        // method.
                        return;
                    }
                }
                Owner.cancellationSource = Holder44.TokenSource;
                // The label is cleared only when its current value, read through
                // `ComponentHolder111`, matches that resource key. Other label text is kept at
                // this step.
                if (ExplorerSlot110.Get(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                }
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(104344))
                {
                    Owner.InitializeControls2();
                    // Like the earlier return, this path leaves without reaching the closing
                    // `SetStatusText`.
                    return;
                }
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(104348))
                {
                    ControlTextSetter.Invoke(Owner.messageLabel, "");
                    // A new binding object replaces `Owner.Bindings` on every load. The grid and
                    // the navigator are both pointed at this same instance, so they move together.
                    Owner.Bindings = DataTableFactory.Get();
                    DataSourceBinder.Invoke(Owner.Bindings, PageTable);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator2, Owner.Bindings);
                    // `DiskCount` is taken from the grid after binding, so it reflects what the
                    // grid now holds. It feeds both the timing message and the threshold test
                    // below.
                    DiskCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(DiskCount));
                    if (DiskCount > Constants.GetResourceId(104352))
                    {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(104356) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(104360));
                        ControlEnabler.Invoke(Owner.FilterPanel, Constants.GetResourceId(104364) != 0);
                        ControlEnabler.Invoke(Owner.FooterPanel2, Constants.GetResourceId(104368) != 0);
                        ControlEnabler.Invoke(Owner.GridPanel, Constants.GetResourceId(104372) != 0);
                        ControlEnabler.Invoke(Owner.footerPanel, Constants.GetResourceId(104376) != 0);
                        // The first row to process depends on a value read from one specific row,
                        // compared with a resource key. This picks one of two starting indexes.
                        int startRow = ExplorerSlot110.Get(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(104380)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(104388) : Constants.GetResourceId(104384);
                        int rowCount, rowIndex;
                        // `rowCount` is read once when the loop starts, so rows added during the
                        // loop are not visited. The step size is also a resource constant.
                        for (rowCount = RowCountGetter.Invoke(Grid), rowIndex = startRow; rowIndex < rowCount; rowIndex += Constants.GetResourceId(104392))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), rowIndex))), SelfHolder392.Get());
                        }
                        // The null check on the selected item is mapped through two constants and
                        // then compared with zero. The default sort is applied only when this
                        // result is false.
                        bool hasSelection = (SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(104400) : Constants.GetResourceId(104396)) != 0;
                        if (!hasSelection)
                        {
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(10934)), (System.ComponentModel.ListSortDirection)Constants.GetResourceId(104404));
                        }
                        // The selected item is read again here, because the sort above may have
                        // changed it.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Get());
                        }
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(104408) != 0);
                        // `Owner.SortColumn` is set to the same key used for the default sort, so
                        // the owner's record matches the column sorted above.
                        Owner.SortColumn = ResourceStrings.GetKey(10934);
                        // Each column is looked up by key through `ColumnResolver` every time. The
                        // calls that follow set column-level properties and auto-size modes one
                        // column at a time.
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(104412) != 0);
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(33763)), ResourceStrings.GetKey(416214));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(33763)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104416));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(71220)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104420));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(10934)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104424));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(132977)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104428));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(132998))), ResourceStrings.GetKey(9817));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(132998)), ResourceStrings.GetKey(415813));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(132998)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104432));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106955)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104436));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(133017))), ResourceStrings.GetKey(9817));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(133017)), ResourceStrings.GetKey(416231));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(133017)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104440));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(106974)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104444));
                        // The owner's cell-click handler is called directly, with an argument
                        // built from two resource constants. This makes the same handling run as
                        // for a cell click.
                        Owner.HandleCellClick(Grid, SharedInstanceHolder087.Get(Constants.GetResourceId(104448), Constants.GetResourceId(104452)));
                    }
                    // These state changes run whenever the binding branch is taken, even when
                    // `DiskCount` does not pass the threshold.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(104456) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(104460) != 0);
                    SelfHolder08.Invoke(Owner.pageSelector, Constants.GetResourceId(104464) != 0);
                    SelfHolder08.Invoke(Owner.filterPanel3, Constants.GetResourceId(104468) != 0);
                    SelfHolder08.Invoke(Owner.footerPanel4, Constants.GetResourceId(104472) != 0);
                }
                // This is reached by the binding branch, and also when `LoadTask`'s value matches
                // neither compared constant.
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
            /// <summary>
            /// Closure-style holder whose `ShowStatus` method is passed as an `Action`. `State` and
            /// `Message` must be set before the delegate runs.
            /// </summary>
            private sealed class StatusUpdater
            {
                public MainForm.DiskCollector State;
                public string Message;
                public void ShowStatus()
                {
                    // `ReadyMessages.Get()` is applied to the label through `Holder1132` before
                    // the text is set.
                    Holder1132.Invoke(this.State.Owner.messageLabel, ReadyMessages.Get());
                    ControlTextSetter.Invoke(this.State.Owner.messageLabel, this.Message);
                }
            }
        }
        private sealed partial class LoadPageContext
        {
            /// <summary>
            /// Plain data holder with public fields and no behaviour. It bundles the grid, the page
            /// table, the load task, the cancel token and the owning form for a single page load.
            /// </summary>
            public int RowCount;
            public int PageIndex;
            public string ComputerName;
            public string Namespace;
            public string FilterText;
            public System.Data.DataTable PageTable;
            public System.Windows.Forms.DataGridView Grid;
            public System.Threading.CancellationToken CancelToken;
            public System.Threading.Tasks.Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

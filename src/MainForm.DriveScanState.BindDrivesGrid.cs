/*
 * Reacts to the current status of LoadTask and updates MainForm's controls to match. One status
 * builds a LoadCompletion and runs it through messageLabel.Invoke. Another rebuilds controls and
 * stops. A third binds PageTable to PageGrid and the navigator, reports the row count and, above a
 * row threshold, sets up panels, columns, sorting and headers. After the binding step, or when no
 * status matches, a search box is passed to ComponentHolder084 and the status text is set.
 * ShowFailure and LoadCompletion.Complete both call Holder1132 on messageLabel before they write
 * its text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DriveScanState
        {
            /// <summary>
            /// Compares LoadTask.Status with values from Constants.GetResourceId in a fixed order.
            /// The first two matching branches return early, so the later steps only run after the
            /// binding branch or when nothing matched.
            /// </summary>
            public void LoadPages()
            {
                // Both progress flags are set before any branch, so every path leaves them in the
                // same state.
                Owner.Progress.IsBusy = Constants.GetResourceId(100288) != 0;
                Owner.Progress.Enabled = Constants.GetResourceId(100292) != 0;
                if ((int)LoadTask.Status == Constants.GetResourceId(100296))
                {
                    LoadCompletion completion = new LoadCompletion();
                    completion.State = this;
                    // Each path assigns cancellationSource from Holder44, both before this early
                    // return and again below.
                    Owner.cancellationSource = Holder44.TokenSource;
                    // GraphSegment's test chooses the message: a text built from one key and
                    // MachineName, or a fixed key.
                    completion.Message = GraphSegment.Invoke(EmptyValues.Call(), ResourceStrings.GetKey(404465))
                        ? ExplorerSlot114.Call(ResourceStrings.GetKey(404692), MachineName)
                        : ResourceStrings.GetKey(404472);
                    // Control.Invoke runs Complete on the thread that owns messageLabel and waits
                    // for it to finish. Complete reads State and Message, so both must be set
                    // before this call.
                    Owner.messageLabel.Invoke(new Action(completion.Complete));
                    return;
                }

                Owner.cancellationSource = Holder44.TokenSource;
                // The label is cleared only when ExplorerSlot110 reports a match against that key,
                // so other texts stay visible.
                if (ExplorerSlot110.Call(Owner.messageLabel.Text, ResourceStrings.GetKey(192616)))
                {
                    Owner.messageLabel.Text = "";
                }

                if ((int)LoadTask.Status == Constants.GetResourceId(100300))
                {
                    // For this status the controls are rebuilt and nothing is bound.
                    Owner.InitializeControls2();
                    return;
                }

                if ((int)LoadTask.Status == Constants.GetResourceId(100304))
                {
                    Owner.messageLabel.Text = "";
                    // A new BindingSource is made on each pass and shared by the grid and
                    // navigator2, so both follow the same current row.
                    Owner.Bindings = new BindingSource();
                    Owner.Bindings.DataSource = PageTable;
                    PageGrid.DataSource = Owner.Bindings;
                    Owner.navigator2.BindingSource = Owner.Bindings;
                    // The row count is read after binding. It feeds the timing message and the
                    // threshold test below.
                    RowCount = PageGrid.Rows.Count;
                    Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(RowCount);

                    // When the count is at or below the threshold, the column setup is skipped and
                    // only the two button calls after this block run.
                    if (RowCount > Constants.GetResourceId(100308))
                    {
                        PageGrid.Enabled = Constants.GetResourceId(100312) != 0;
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(PageGrid), Constants.GetResourceId(100316));
                        Owner.FilterPanel.Enabled = Constants.GetResourceId(100320) != 0;
                        Owner.FooterPanel2.Enabled = Constants.GetResourceId(100324) != 0;
                        Owner.GridPanel.Enabled = Constants.GetResourceId(100328) != 0;
                        Owner.footerPanel.Enabled = Constants.GetResourceId(100332) != 0;

                        // The loop's starting index depends on a test of one column's value
                        // against a key.
                        int firstColumn = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(PageGrid.Columns[Constants.GetResourceId(100336)])), ResourceStrings.GetKey(3070))
                            ? Constants.GetResourceId(100344)
                            : Constants.GetResourceId(100340);
                        // The upper bound comes from RowCountGetter on the grid, and the step
                        // comes from a constant.
                        for (int count = RowCountGetter.Invoke(PageGrid), i = firstColumn; i < count; i += Constants.GetResourceId(100348))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(PageGrid.Columns[i])), SelfHolder392.Call());
                        }

                        // isSorted depends only on whether the grid already has a SortedColumn.
                        // When it doesn't, a default sort is applied.
                        bool isSorted = (PageGrid.SortedColumn != null ? Constants.GetResourceId(100356) : Constants.GetResourceId(100352)) != 0;
                        if (!isSorted)
                        {
                            PageGrid.Sort(PageGrid.Columns[ResourceStrings.GetKey(108178)], (ListSortDirection)Constants.GetResourceId(100360));
                        }

                        // SortedColumn is checked again after the possible Sort, so this covers
                        // both an existing sort and the default one just applied.
                        if (PageGrid.SortedColumn != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(PageGrid.SortedColumn)), AscendingSortProvider.Call());
                        }

                        // loadButton is passed to SelfHolder08 here and again after this block.
                        // The later call runs last.
                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(100364) != 0);
                        Owner.SortColumn = ResourceStrings.GetKey(108195);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(6583)], Constants.GetResourceId(100368) != 0);
                        SignalFilter.Invoke(PageGrid.Columns[Constants.GetResourceId(100372)], Constants.GetResourceId(100376));
                        PageGrid.Columns[Constants.GetResourceId(100380)].Resizable = (DataGridViewTriState)Constants.GetResourceId(100384);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108223)], Constants.GetResourceId(100388) != 0);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108242)], Constants.GetResourceId(100392) != 0);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108263)], Constants.GetResourceId(100396) != 0);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108284)], Constants.GetResourceId(100400) != 0);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108307)], Constants.GetResourceId(100404) != 0);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108334)], Constants.GetResourceId(100408) != 0);
                        BinderHolder.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108363)], Constants.GetResourceId(100412) != 0);
                        // Columns are looked up by name from here on, so these keys must match
                        // names that exist in PageTable's binding.
                        PageGrid.Columns[ResourceStrings.GetKey(71220)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100416);
                        PageGrid.Columns[ResourceStrings.GetKey(108161)].HeaderText = ResourceStrings.GetKey(97299);
                        PageGrid.Columns[ResourceStrings.GetKey(108161)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100420);
                        PageGrid.Columns[ResourceStrings.GetKey(108178)].HeaderText = ResourceStrings.GetKey(405132);
                        SelfHolder242.Invoke(StaticHolder091.Invoke(PageGrid.Columns[ResourceStrings.GetKey(108178)]), ResourceStrings.GetKey(405163));
                        PageGrid.Columns[ResourceStrings.GetKey(108178)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100424);
                        PageGrid.Columns[ResourceStrings.GetKey(108195)].HeaderText = ResourceStrings.GetKey(405208);
                        PageGrid.Columns[ResourceStrings.GetKey(108195)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100428);
                        PageGrid.Columns[ResourceStrings.GetKey(108210)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100432);
                        PageGrid.Columns[ResourceStrings.GetKey(10934)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100436);
                        PageGrid.Columns[ResourceStrings.GetKey(14201)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(100440);
                        // Calls the click handler directly with row and column indexes from
                        // constants, so the code path is the same as when the user clicks a cell.
                        Owner.HandleCellClick(PageGrid, new DataGridViewCellEventArgs(Constants.GetResourceId(100444), Constants.GetResourceId(100448)));
                    }

                    // These two calls run whenever the binding branch ran, whether or not the
                    // threshold was passed.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(100452) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(100456) != 0);
                }

                // SecondarySearchBox is tried first. selectedItem is only used when
                // StaticHolder059 rejects the first box.
                if (StaticHolder059.Invoke(Owner.SecondarySearchBox))
                {
                    ComponentHolder084.Invoke(Owner.SecondarySearchBox.InnerBox);
                }
                else if (StaticHolder059.Invoke(Owner.selectedItem))
                {
                    ComponentHolder084.Invoke(Owner.selectedItem.InnerBox);
                }

                // This runs after the binding branch or when no status matched. The two earlier
                // returns skip it.
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }

            /// <summary>
            /// Follows the same order as LoadCompletion.Complete, Holder1132 first and then the
            /// text, but shows a fixed key and does not go through Invoke.
            /// </summary>
            private void ShowFailure()
            {
                Holder1132.Invoke(Owner.messageLabel, ReadyMessages.Call());
                Owner.messageLabel.Text = ResourceStrings.GetKey(404864);
            }

            /// <summary>
            /// Holds the state and the chosen message, so a parameterless Action can carry both to
            /// messageLabel's thread.
            /// </summary>
            private sealed class LoadCompletion
            {
                public DriveScanState State;
                public string Message;

                public void Complete()
                {
                    Holder1132.Invoke(State.Owner.messageLabel, ReadyMessages.Call());
                    State.Owner.messageLabel.Text = Message;
                }
            }
        }
    }
}

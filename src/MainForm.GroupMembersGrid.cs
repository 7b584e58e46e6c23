/*
 * Loads directory principals into a DataTable and then sets up the form's grid and controls once
 * that load ends. LoadState3.LoadUsers walks the principals found by a PrincipalSearcher built
 * from a GroupPrincipal. It adds one DataRow per principal to Table, numbering each with a running
 * counter, and returns a code from Constants that marks cancellation, an unreachable server, or
 * any other ending. LoadResultState.OnLoadCompleted then reads LoadTask's status. It either shows
 * a failure message on HintLabel2 and stops, or binds UserTable to the grid and formats it. Keys
 * 134909, 6583 and 10934 name columns both when rows are written and when grid columns are looked
 * up, so the two sides must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadResultState
        {
            public void OnLoadCompleted()
            {
                // Progress bar and DenaryOption are reset before any status branch, so this
                // happens even when the failure branch returns early.
                LoginForm.Invoke(Owner.progressBar, Constants.GetResourceId(109120));
                ControlVisibility.Invoke(Owner.progressBar, Constants.GetResourceId(109124) != 0);
                Owner.DenaryOption.IncludeSubfolders = Constants.GetResourceId(109128) != 0;
                ControlEnabler.Invoke(Owner.DenaryOption, Constants.GetResourceId(109132) != 0);
                // The form takes over Holder44's token source here, before the task status decides
                // which path runs.
                Owner.cancellationSource = Holder44.TokenSource;

                // LoadTask's status is read again at every comparison in this method rather than
                // stored once.
                if (TaskStatus2.Invoke(LoadTask) == Constants.GetResourceId(109136))
                {
                    // The notifier holds the message and this state so that the Action handed to
                    // Holder18 carries both into ShowFailure.
                    FailureNotifier notifier = new FailureNotifier();
                    notifier.Owner = this;
                    notifier.Message = SingletonHolder65.Create(ResourceStrings.GetKey(421333), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(109140)));
                    Holder18.Invoke(Owner.HintLabel2, new Action(notifier.ShowFailure));
                    // Returning here skips all binding and grid setup, so the grid keeps whatever
                    // source it already had.
                    return;
                }

                if (TaskStatus2.Invoke(LoadTask) == Constants.GetResourceId(109144))
                {
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(109148) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(109152) != 0);
                }

                // A new Bindings object is made on every completion and handed to both the grid
                // and logNavigator, so the two share one source.
                Owner.Bindings = DataTableFactory.Create();
                DataSourceBinder.Invoke(Owner.Bindings, UserTable);
                GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                SelfHolder512.Invoke(Owner.logNavigator, Owner.Bindings);
                // RowCount is read back from the grid after binding, not taken from the loader,
                // and the status message is built from that figure.
                RowCount = RecordFile.Invoke(SelfHolder30.Invoke(Grid));
                StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));

                if (TaskStatus2.Invoke(LoadTask) != Constants.GetResourceId(109156))
                {
                    // Grid formatting only runs when more rows than this threshold arrived; with
                    // too few rows the code skips straight to re-setting the two buttons.
                    if (RowCount > Constants.GetResourceId(109160))
                    {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(109164) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(109168));
                        ControlEnabler.Invoke(Owner.leftPanel, Constants.GetResourceId(109172) != 0);
                        ControlEnabler.Invoke(Owner.filterPanel, Constants.GetResourceId(109176) != 0);
                        ControlEnabler.Invoke(Owner.fourthPanel, Constants.GetResourceId(109180) != 0);
                        ControlEnabler.Invoke(Owner.logListPanel, Constants.GetResourceId(109184) != 0);

                        // The start index is one of two resource values, chosen by comparing the
                        // value read from a fixed row with resource key 3070.
                        int firstRow = ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(109188)))), ResourceStrings.GetKey(3070))
                            ? Constants.GetResourceId(109196)
                            : Constants.GetResourceId(109192);

                        int rowTotal, row;
                        // rowTotal is read once before the loop, and the step comes from
                        // Constants, so each step-th row from firstRow gets its own SelfHolder392
                        // value.
                        for (rowTotal = RowCountGetter.Invoke(Grid), row = firstRow; row < rowTotal; row += Constants.GetResourceId(109200))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), row))), SelfHolder392.Create());
                        }

                        // The ternary only turns the selection test into a bool through two
                        // resource values; a sort is applied only when this yields false.
                        bool hasSelection = (SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(109208) : Constants.GetResourceId(109204)) != 0;
                        if (!hasSelection)
                        {
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(134909)), (ListSortDirection)Constants.GetResourceId(109212));
                        }

                        // Selection is read again instead of reusing hasSelection, so a selection
                        // that exists after the sort step is handled too.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Create());
                        }

                        SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(109216) != 0);
                        Owner.SortColumn = ResourceStrings.GetKey(134909);

                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(109220) != 0);
                        // Each of these five columns is looked up by key and given an auto-size
                        // mode from Constants; a key with no matching column goes to
                        // ColumnResolver unchanged.
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(134909)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109224));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(160201)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109228));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(160793)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109232));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(160210)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109236));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(10934)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109240));

                        // The cell-click handler is reused by passing it event args built from two
                        // resource values, so the first displayed row is handled as if it had been
                        // clicked.
                        Owner.OnResultCellClick(Grid, SharedInstanceHolder087.Create(Constants.GetResourceId(109244), Constants.GetResourceId(109248)));
                    }

                    // These button settings run whenever the status check passes, whatever the row
                    // count.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(109252) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(109256) != 0);
                }

                // Because this is an else-if, at most one of methodField and filterCheck has its
                // Value2 passed on, with methodField checked first.
                if (StaticHolder059.Invoke(Owner.methodField))
                {
                    ComponentHolder084.Invoke(Owner.methodField.Value2);
                }
                else if (StaticHolder059.Invoke(Owner.filterCheck))
                {
                    ComponentHolder084.Invoke(Owner.filterCheck.Value2);
                }

                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }

            private sealed class FailureNotifier
            {
                public LoadResultState Owner;
                public string Message;

                /// <summary>
                /// Owner.Owner goes from the load state back to the MainForm that owns HintLabel2;
                /// Holder1132 runs before the text is replaced with Message.
                /// </summary>
                public void ShowFailure()
                {
                    Holder1132.Invoke(Owner.Owner.HintLabel2, ReadyMessages.Create());
                    ControlTextSetter.Invoke(Owner.Owner.HintLabel2, Message);
                }
            }
        }

        private sealed partial class LoadState3
        {
            public int RowCount;
            public int ProcessedCount;
            public DataTable Table;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> CountTask;
            public MainForm Form;

            /// <summary>
            /// The int returned is a code taken from Constants; callers compare it rather than
            /// using it as a count.
            /// </summary>
            public int LoadUsers()
            {
                try
                {
                    PrincipalContext context = SelfHolder03.Create((ContextType)Constants.GetResourceId(109260));
                    GroupPrincipal group = GroupFactory.Create(context);
                    PrincipalSearcher principalSearcher = SharedHolder142.Create(group);
                    IEnumerator<Principal> principals = EnumeratorFactory.Invoke(InstanceHolder013.Invoke(principalSearcher));
                    try
                    {
                        while (TextEditor.Invoke(principals))
                        {
                            Principal principal = PaletteCache.Invoke(principals);
                            // When DispatchRoot reports the token, CancelThrow is called, and an
                            // OperationCanceledException ends the loop with the cancel code. Rows
                            // added so far stay in Table.
                            if (DispatchRoot.Create(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Create(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(109264);
                                }
                            }

                            DataRow newRow = RowCreator.Invoke(Table);
                            // ProcessedCount is increased inside the argument, so the first row
                            // gets the raised value; with a step of 1 starting from 0, the first
                            // row is numbered 1.
                            RowValues.Invoke(newRow, ResourceStrings.GetKey(6583), ExplorerSlot114.Create(ResourceStrings.GetKey(2774), ProcessedCount = ProcessedCount + Constants.GetResourceId(109268)));
                            RowValues.Invoke(newRow, ResourceStrings.GetKey(134909), InstanceHolder126.Invoke(principal));
                            RowValues.Invoke(newRow, ResourceStrings.GetKey(160921), SidReader.Invoke(principal));
                            // The principal object itself is stored in this cell next to the
                            // values read from it.
                            RowValues.Invoke(newRow, ResourceStrings.GetKey(141313), principal);
                            RowValues.Invoke(newRow, ResourceStrings.GetKey(10934), CacheHolder.Invoke(principal));
                            ConfigLedger.Invoke(InstanceHolder08.Invoke(Table), newRow);
                        }
                    }
                    finally
                    {
                        // The enumerator is passed to Holder143 in this finally block on every
                        // exit from the loop, including the early cancel return.
                        if (principals != null)
                        {
                            Holder143.Invoke(principals);
                        }
                    }
                }
                catch (PrincipalServerDownException)
                {
                    // An unreachable server gets its own code; any other exception is caught below
                    // and ends at the same return as a full, normal pass.
                    return Constants.GetResourceId(109272);
                }
                catch (Exception)
                {
                }

                return Constants.GetResourceId(109276);
            }
        }
    }
}

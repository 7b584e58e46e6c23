/*
 * Collects directory user accounts into a DataTable and then shows that table in a grid on the
 * form. GridLoadContext3.LoadUsers runs a principal search, adds one row per returned user to
 * Table and reports how the scan ended as an integer code. LoadState3.BindResults reads that code
 * from CountTask and either reports an error and stops, or binds Table to the grid. When the code
 * allows and the grid holds enough rows, it also unlocks the panels, sorts and selects a row. Both
 * classes reach the form's controls through their Form field.
 */
namespace App
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using System.Windows.Forms;

    public sealed partial class MainForm : global::System.Windows.Forms.Form
    {
        private sealed partial class LoadState3
        {
            /// <summary>
            /// Runs after the count task has finished, because HashRing reads its result. The first
            /// outcome exits before anything is bound; every other path rebuilds Bindings and ends
            /// with the same status text.
            /// </summary>
            public void BindResults()
            {
                LoginForm.Invoke(this.Form.progressBar, Constants.GetResourceId(109280));
                ControlVisibility.Invoke(this.Form.progressBar, Constants.GetResourceId(109284) != 0);
                this.Form.DenaryOption.IncludeSubfolders = Constants.GetResourceId(109288) != 0;
                ControlEnabler.Invoke(this.Form.DenaryOption, Constants.GetResourceId(109292) != 0);
                // Stores Holder44.TokenSource on the form so a later load can be cancelled through
                // it.
                this.Form.cancellationSource = Holder44.TokenSource;
                // This outcome skips all binding, so the grid keeps whatever data source it had
                // before.
                if (HashRing.Invoke(this.CountTask) == Constants.GetResourceId(109296))
                {
                    global::App.MainForm.LoadState3.ErrorReporter reporter = new global::App.MainForm.LoadState3.ErrorReporter();
                    reporter.Owner = this;
                    // The text comes from a format key with a one-element argument array, built
                    // before the delegate is queued so Show only has to apply it.
                    reporter.Message = SingletonHolder65.Create(ResourceStrings.GetKey(421333), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(109300)));
                    // Holder18 receives HintLabel2 together with the Show delegate, so the hint
                    // label is updated through that call and not written here.
                    Holder18.Invoke(this.Form.HintLabel2, new global::System.Action(reporter.Show));
                    this.Form.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
                    return;
                }
                if (HashRing.Invoke(this.CountTask) == Constants.GetResourceId(109304))
                {
                    ControlTextSetter.Invoke(this.Form.HintLabel2, "");
                    SelfHolder08.Invoke(this.Form.loadButton, Constants.GetResourceId(109308) != 0);
                    SelfHolder08.Invoke(this.Form.browseButton2, Constants.GetResourceId(109312) != 0);
                }
                // A new Bindings object is made on every call, so the grid, the navigator and
                // Form.Bindings always point at the same, current table.
                this.Form.Bindings = DataTableFactory.Create();
                DataSourceBinder.Invoke(this.Form.Bindings, this.Table);
                GridDataSourceSetter.Invoke(this.Grid, this.Form.Bindings);
                SelfHolder512.Invoke(this.Form.logNavigator, this.Form.Bindings);
                // RowCount is taken from the grid after binding, not from Table, and is what the
                // timing message and the threshold below use.
                this.RowCount = RecordFile.Invoke(SelfHolder30.Invoke(this.Grid));
                StatusTextSetter.Invoke(this.Form.statusLabel3, ExecutionTimer.BuildTimingMessage(this.RowCount));
                // This outcome leaves the grid bound but unconfigured, and the load and browse
                // buttons keep the state set above.
                if (HashRing.Invoke(this.CountTask) != Constants.GetResourceId(109316))
                {
                    if (this.RowCount > Constants.GetResourceId(109320))
                    {
                        ControlEnabler.Invoke(this.Grid, Constants.GetResourceId(109324) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(this.Grid), Constants.GetResourceId(109328));
                        ControlEnabler.Invoke(this.Form.leftPanel, Constants.GetResourceId(109332) != 0);
                        ControlEnabler.Invoke(this.Form.filterPanel, Constants.GetResourceId(109336) != 0);
                        ControlEnabler.Invoke(this.Form.fourthPanel, Constants.GetResourceId(109340) != 0);
                        ControlEnabler.Invoke(this.Form.logListPanel, Constants.GetResourceId(109344) != 0);
                        // The starting row depends on whether the first row's value matches
                        // resource key 3070, so that row can be skipped in the loop below.
                        int firstRow = ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Constants.GetResourceId(109348)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(109356) : Constants.GetResourceId(109352);
                        // Visits rows from firstRow up to the grid's row count, moving by a fixed
                        // step each time, and gives each visited row a new object from
                        // SelfHolder392.
                        for(int rowCount = RowCountGetter.Invoke(this.Grid), rowIndex = firstRow; rowIndex < rowCount; rowIndex = rowIndex + Constants.GetResourceId(109360))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), rowIndex))), SelfHolder392.Create());
                        }
                        bool hasSelection = (byte)(SelectedItemGetter.Invoke(this.Grid) != null ? Constants.GetResourceId(109368) : Constants.GetResourceId(109364)) != 0;
                        if(!hasSelection)
                        {
                            // With no item selected, the grid is sorted on the key 134909 column,
                            // the one LoadUsers fills from InstanceHolder126 for each principal.
                            SortApplier.Invoke(this.Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(134909)), (global::System.ComponentModel.ListSortDirection)Constants.GetResourceId(109372));
                        }
                        if(SelectedItemGetter.Invoke(this.Grid) != null)
                        {
                            // Selection is checked again because sorting may have set one; only
                            // then does the selected item get the AscendingSortProvider object.
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.Grid))), AscendingSortProvider.Create());
                        }
                        SelfHolder08.Invoke(this.Form.loadButton, Constants.GetResourceId(109376) != 0);
                        // SortColumn records the same key used for the sort above, so the form
                        // knows which column the grid is ordered by.
                        this.Form.SortColumn = ResourceStrings.GetKey(134909);
                        // Key 6583 is the column LoadUsers fills with its running counter text.
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(109380) != 0);
                        AutoSizeModeSetter.Invoke(this.Grid, (global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode)Constants.GetResourceId(109384));
                        // Calls the cell-click handler directly with arguments built from two
                        // constants, so its work runs once without the user clicking.
                        this.Form.OnResultCellClick(this.Grid, SharedInstanceHolder087.Create(Constants.GetResourceId(109388), Constants.GetResourceId(109392)));
                    }
                    // Runs whether or not the row threshold was passed, leaving the buttons set
                    // for the next load.
                    SelfHolder08.Invoke(this.Form.loadButton, Constants.GetResourceId(109396) != 0);
                    SelfHolder08.Invoke(this.Form.browseButton2, Constants.GetResourceId(109400) != 0);
                }
                this.Form.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }

            /// <summary>
            /// Holds the owner and the finished message so that Show can run later, as a
            /// parameterless delegate.
            /// </summary>
            private sealed class ErrorReporter
            {
                public global::App.MainForm.LoadState3 Owner;

                public string Message;

                public ErrorReporter()
                {
                }

                /// <summary>
                /// Calls Holder1132 on the hint label first, then writes the message into it.
                /// </summary>
                public void Show()
                {
                    Holder1132.Invoke(this.Owner.Form.HintLabel2, ReadyMessages.Create());
                    ControlTextSetter.Invoke(this.Owner.Form.HintLabel2, this.Message);
                }
            }
        }

        private sealed partial class GridLoadContext3
        {
            public int Count;

            /// <summary>
            /// Keeps counting across calls, because nothing here resets it; row labels carry on
            /// from its value when a scan starts.
            /// </summary>
            public int Counter;

            public global::System.Data.DataTable Table;

            public global::System.Windows.Forms.DataGridView Grid;

            public global::System.Threading.CancellationToken Token;

            public global::System.Threading.Tasks.Task<int> Task;

            public MainForm Form;

            public GridLoadContext3()
            {
            }

            /// <summary>
            /// Rows are added to Table while the scan runs, so a cancelled or failed scan leaves
            /// every row added so far in place.
            /// </summary>
            public int LoadUsers()
            {
                try
                {
                    using (global::System.DirectoryServices.AccountManagement.PrincipalContext context = SelfHolder03.Create((global::System.DirectoryServices.AccountManagement.ContextType)Constants.GetResourceId(109404)))
                    {
                        global::System.DirectoryServices.AccountManagement.UserPrincipal userFilter = SelfHolder292.Create(context);
                        // Filters the search on the Enabled flag, set here from a resource
                        // constant.
                        UserEnabledSetter.Invoke(userFilter, new global::System.Nullable<bool>(Constants.GetResourceId(109408) != 0));
                        global::System.DirectoryServices.AccountManagement.PrincipalSearcher searcher = SharedHolder142.Create(userFilter);
                        global::System.Collections.Generic.IEnumerator<global::System.DirectoryServices.AccountManagement.Principal> enumerator = EnumeratorFactory.Invoke(InstanceHolder013.Invoke(searcher));
                        try
                        {
                            while(TextEditor.Invoke(enumerator))
                            {
                                global::System.DirectoryServices.AccountManagement.Principal principal = PaletteCache.Invoke(enumerator);
                                // The check follows fetching the principal, so on cancellation
                                // that principal gets no row.
                                if(DispatchRoot.Create(ref this.Token))
                                {
                                    try
                                    {
                                        CancelThrow.Create(ref this.Token);
                                    }
                                    catch(global::System.OperationCanceledException)
                                    {
                                        return Constants.GetResourceId(109412);
                                    }
                                }
                                global::System.Data.DataRow row = RowCreator.Invoke(this.Table);
                                // The counter goes up before its value is formatted, so numbering
                                // starts one past Counter's value when the scan begins.
                                RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Create(ResourceStrings.GetKey(2774), (object)(this.Counter = this.Counter + Constants.GetResourceId(109416))));
                                RowValues.Invoke(row, ResourceStrings.GetKey(134909), InstanceHolder126.Invoke(principal));
                                RowValues.Invoke(row, ResourceStrings.GetKey(160793), DescriptionReader.Invoke(principal));
                                RowValues.Invoke(row, ResourceStrings.GetKey(160210), SidReader.Invoke(principal));
                                // The row only joins the table here, after all four columns are
                                // set.
                                ConfigLedger.Invoke(InstanceHolder08.Invoke(this.Table), row);
                            }
                        }
                        finally
                        {
                            // The enumerator is released even when the loop exits through the
                            // cancellation return.
                            if(enumerator != null)
                            {
                                Holder143.Invoke(enumerator);
                            }
                        }
                    }
                }
                catch(global::System.DirectoryServices.AccountManagement.PrincipalServerDownException)
                {
                    // An unreachable directory server gets its own return code, separate from
                    // cancellation and normal completion.
                    return Constants.GetResourceId(109420);
                }
                catch(global::System.Exception)
                {
                }
                // Reached both after the search completes and after any other exception is caught,
                // so both give the same code.
                return Constants.GetResourceId(109424);
            }
        }
    }
}

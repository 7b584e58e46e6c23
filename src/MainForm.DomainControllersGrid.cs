/*
 * Fills a data table with one row per domain controller of a named domain, then binds that table
 * to a results grid and resets the form's controls around it. LoadDomainControllers does the
 * directory enumeration, checks a cancellation token before each row, and returns one of three
 * codes for cancelled, failed or finished. ConfigureGrid reads the rows LoadDomainControllers put
 * into domainTable, binds them through owner.Bindings to the grid and log navigator, and,
 * depending on the load task's status, styles, sorts and sizes the columns. Both methods share
 * LoadContext6 fields such as domainTable, rowNumber, cancelToken, loadTask and owner, and use the
 * same resource keys for column names.
 */
using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadContext6
        {
            /// <summary>
            /// Returns a status code instead of throwing: any exception from resolving,
            /// enumerating, reading or disposing is shown in a message box and turned into the
            /// failure code, so callers must inspect the return value.
            /// </summary>
            public int LoadDomainControllers()
            {
                try
                {
                    // The domain is resolved from a directory context built from a context-type
                    // constant and the domainName field; if this throws, the outer catch runs
                    // before any row is built.
                    System.DirectoryServices.ActiveDirectory.Domain domain = DomainResolver.Call(ExplorerSlot89.Call((System.DirectoryServices.ActiveDirectory.DirectoryContextType) Constants.GetResourceId(109712), domainName));
                    try
                    {
                        // The enumerator is taken over a collection read from the domain; both are
                        // released in the finally blocks below even when the loop leaves early
                        // through the cancelled return.
                        System.Collections.IEnumerator enumerator = StaticHolder025.Invoke(FrameCursor.Invoke(domain));
                        try
                        {
                            while (TextEditor.Invoke(enumerator))
                            {
                                System.DirectoryServices.ActiveDirectory.DomainController current = DomainControllerCast.CastToDomainController(Current2.Invoke(enumerator));

                                // Cancellation is checked once per controller, before its row is
                                // built, so rows already added stay in domainTable when the
                                // cancelled code is returned.
                                if (DispatchRoot.Call(ref cancelToken))
                                {
                                    try
                                    {
                                        // The throw helper turns a requested cancellation into an
                                        // OperationCanceledException, which is caught right here
                                        // so the cancelled code is returned rather than the
                                        // generic failure code below.
                                        CancelThrow.Call(ref cancelToken);
                                    }
                                    catch (OperationCanceledException)
                                    {
                                        return Constants.GetResourceId(109716);
                                    }
                                }

                                System.Data.DataRow row = RowCreator.Invoke(domainTable);
                                // rowNumber is a field and is incremented before it is formatted,
                                // so numbering continues from whatever value it already holds;
                                // these column keys must match the ones ConfigureGrid resolves
                                // columns by.
                                RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), rowNumber = rowNumber + Constants.GetResourceId(109720)));
                                RowValues.Invoke(row, ResourceStrings.GetKey(10902), ProfileStore.Invoke(current));
                                RowValues.Invoke(row, ResourceStrings.GetKey(133417), Holder1362.Invoke(current));
                                RowValues.Invoke(row, ResourceStrings.GetKey(132794), Holder082.Invoke(current));
                                RowValues.Invoke(row, ResourceStrings.GetKey(42913), SharedHolder004.Invoke(current));
                                RowValues.Invoke(row, ResourceStrings.GetKey(161261), ControllerPropertyReader.Invoke(current));
                                RowValues.Invoke(row, ResourceStrings.GetKey(161280), ControllerAttributeReader.Invoke(current));
                                RowValues.Invoke(row, ResourceStrings.GetKey(161299), PhaseClock.Invoke(current));
                                // If any value reader above throws for a controller, this call is
                                // skipped for it and the outer catch ends the whole load.
                                ConfigLedger.Invoke(InstanceHolder08.Invoke(domainTable), row);
                            }
                        }
                        finally
                        {
                            // Only an enumerator that casts to IDisposable is disposed, through
                            // the same helper later used for the domain.
                            System.IDisposable disposable = DisposableCast.TryCastToIDisposable(enumerator);
                            if (disposable != null)
                            {
                                Holder143.Invoke(disposable);
                            }
                        }
                    }
                    finally
                    {
                        // An exception thrown while disposing also reaches the outer catch and
                        // yields the failure code.
                        if (domain != null)
                        {
                            Holder143.Invoke(domain);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Only the exception's message is shown; nothing is rethrown.
                    MessageBoxer.Call(ExceptionMessageReader.Invoke(exception));

                    return Constants.GetResourceId(109724);
                }

                return Constants.GetResourceId(109728);
            }

            /// <summary>
            /// Two status checks on loadTask set button states; a third decides whether the grid is
            /// styled, sorted and sized, which happens only when rowCount is above a constant
            /// threshold.
            /// </summary>
            public void ConfigureGrid()
            {
                LoginForm.Invoke(owner.progressBar, Constants.GetResourceId(109732));
                ControlVisibility.Invoke(owner.progressBar, Constants.GetResourceId(109736) != 0);
                owner.cancellationSource = Holder44.TokenSource;
                owner.DenaryOption.IncludeSubfolders = Constants.GetResourceId(109740) != 0;
                ControlEnabler.Invoke(owner.DenaryOption, Constants.GetResourceId(109744) != 0);
                ControlTextSetter.Invoke(owner.HintLabel2, "");
                // These status checks are separate ifs, not else-if, so each matching one applies
                // its control changes in turn.
                if (HashRing.Invoke(loadTask) == Constants.GetResourceId(109748))
                {
                    SelfHolder08.Invoke(owner.directoryTarget, Constants.GetResourceId(109752) != 0);
                    SelfHolder08.Invoke(owner.filterOptionsDropDown, Constants.GetResourceId(109756) != 0);
                }
                if (HashRing.Invoke(loadTask) == Constants.GetResourceId(109760))
                {
                    SelfHolder08.Invoke(owner.loadButton, Constants.GetResourceId(109764) != 0);
                    SelfHolder08.Invoke(owner.browseButton2, Constants.GetResourceId(109768) != 0);
                    SelfHolder08.Invoke(owner.directoryTarget, Constants.GetResourceId(109772) != 0);
                    SelfHolder08.Invoke(owner.filterOptionsDropDown, Constants.GetResourceId(109776) != 0);
                }
                // A new binding source is made on each call and stored on owner, and the same
                // object is handed to both the grid and the log navigator.
                owner.Bindings = DataTableFactory.Call();
                DataSourceBinder.Invoke(owner.Bindings, domainTable);
                GridDataSourceSetter.Invoke(grid, owner.Bindings);
                SelfHolder512.Invoke(owner.logNavigator, owner.Bindings);
                // rowCount is read back from the grid after binding, not from domainTable, and
                // feeds both the status message and the threshold check below.
                rowCount = RecordFile.Invoke(SelfHolder30.Invoke(grid));
                StatusTextSetter.Invoke(owner.statusLabel3, ExecutionTimer.BuildTimingMessage(rowCount));
                if (HashRing.Invoke(loadTask) == Constants.GetResourceId(109780))
                {
                    if (rowCount > Constants.GetResourceId(109784))
                    {
                        ControlEnabler.Invoke(grid, Constants.GetResourceId(109788) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(grid), Constants.GetResourceId(109792));
                        ControlEnabler.Invoke(owner.leftPanel, Constants.GetResourceId(109796) != 0);
                        ControlEnabler.Invoke(owner.filterPanel, Constants.GetResourceId(109800) != 0);
                        ControlEnabler.Invoke(owner.fourthPanel, Constants.GetResourceId(109804) != 0);
                        ControlEnabler.Invoke(owner.lastButton3, Constants.GetResourceId(109808) != 0);

                        // The styling loop starts at one of two constant indexes, chosen by
                        // comparing a value read from the row at a constant index with a resource
                        // string.
                        int firstIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(grid), Constants.GetResourceId(109812)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(109820) : Constants.GetResourceId(109816);
                        int rowTotal = RowCountGetter.Invoke(grid);
                        // rowTotal is read once before the loop; each visited row gets an item
                        // built from a value read from that row together with the object from
                        // SelfHolder392.Call.
                        for (int index = firstIndex; index < rowTotal; index = index + Constants.GetResourceId(109824))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(grid), index))), SelfHolder392.Call());
                        }
                        // skipSort comes from one of two constants, picked by whether the grid has
                        // a selected item; when it is false the grid is sorted by the column whose
                        // key is later stored in owner.SortColumn.
                        bool skipSort = (SelectedItemGetter.Invoke(grid) != null ? Constants.GetResourceId(109832) : Constants.GetResourceId(109828)) != 0;
                        if (!skipSort)
                        {
                            SortApplier.Invoke(grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(10902)), (System.ComponentModel.ListSortDirection) Constants.GetResourceId(109836));
                        }
                        if (SelectedItemGetter.Invoke(grid) != null)
                        {
                            // The selected item, when there is one, gets the object from
                            // AscendingSortProvider only after the sort step above.
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(grid))), AscendingSortProvider.Call());
                        }
                        SelfHolder08.Invoke(owner.loadButton, Constants.GetResourceId(109840) != 0);
                        owner.SortColumn = ResourceStrings.GetKey(10902);
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(109844) != 0);
                        Initializer.Call(owner);
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(10902)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109848));
                        // The seven data columns filled by LoadDomainControllers are resolved by
                        // the same keys; four of them receive a string value here and all seven an
                        // auto-size mode.
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(133417)), ResourceStrings.GetKey(416563));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(133417)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109852));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(132794)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109856));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(42913)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109860));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161261)), ResourceStrings.GetKey(426388));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161261)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109864));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161280)), ResourceStrings.GetKey(426409));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161280)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109868));
                        SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161299)), ResourceStrings.GetKey(426442));
                        ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161299)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode) Constants.GetResourceId(109872));
                        SharedInstanceHolder095.Call(owner);
                        // OnResultCellClick is called directly with event arguments built from two
                        // constants, so the owner's cell-click handling runs for that cell without
                        // user input.
                        owner.OnResultCellClick(grid, SharedInstanceHolder087.Call(Constants.GetResourceId(109876), Constants.GetResourceId(109880)));
                    }
                    // These button states are applied whenever the third status check matches,
                    // whether or not rowCount passed the threshold.
                    SelfHolder08.Invoke(owner.loadButton, Constants.GetResourceId(109884) != 0);
                    SelfHolder08.Invoke(owner.browseButton2, Constants.GetResourceId(109888) != 0);
                    SelfHolder08.Invoke(owner.directoryTarget, Constants.GetResourceId(109892) != 0);
                    SelfHolder08.Invoke(owner.filterOptionsDropDown, Constants.GetResourceId(109896) != 0);
                }

                // The final status text is set on every call, whatever status loadTask had.
                owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }
        }

        private sealed partial class SortContext
        {
            public string sortColumn;

            public MainForm owner;
        }
    }
}

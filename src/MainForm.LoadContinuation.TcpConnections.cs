/*
 * Fills a DataTable from a list of items that carry local and remote endpoints, a state and an
 * owning process id, and then updates the owning form from the load's results.
 * LoadContinuation.LoadRows walks the items from MemoryListReader.ReadMemoryList and keeps those
 * whose state passes two text tests. For each kept item it looks up the process name, optionally
 * swaps endpoint addresses for names through a shared cache, and appends one row to Table.
 * PageLoadContext.Execute stores the token source on the owner, toggles controls according to
 * LoadTask, writes Log into OutputBox, highlights several terms and sets the status texts. The
 * four filter classes each hold one expected string and test candidates against it with
 * GraphSegment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class PageLoadContext
        {
            public void Execute()
            {
                // Publishes Holder44's token source on the owner before any control is touched.
                Owner.cancellationSource = Holder44.TokenSource;
                Owner.Pager.isVisible = Constants.GetResourceId(93620) != 0;
                ControlEnabler.Invoke(Owner.Pager, Constants.GetResourceId(93624) != 0);
                // LoadTask is read twice through TaskStatus2 and compared with two different
                // constants, so the button block and the output block are chosen independently:
                // both, either or neither may run.
                if (TaskStatus2.Invoke(LoadTask) == Constants.GetResourceId(93628))
                {
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(93632) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(93636) != 0);
                }
                if (TaskStatus2.Invoke(LoadTask) != Constants.GetResourceId(93640))
                {
                    // OutputBox is switched through ControlEnabler here and again after the
                    // highlighting below, each time with its own constant, so the two calls
                    // bracket the text and colour changes.
                    ControlEnabler.Invoke(Owner.OutputBox, Constants.GetResourceId(93644) != 0);
                    SelfHolder88.Invoke(Owner.OutputBox, Owner.HighlightColor);
                    Holder1132.Invoke(Owner.OutputBox, SelfHolder392.Get());
                    // The highlight calls that follow take OutputBox and a term, so they work on
                    // the text placed here from Log, and this step has to come before them.
                    ControlTextSetter.Invoke(Owner.OutputBox, BlockPool.Invoke(Log));
                    ControlEnabler.Invoke(Owner.CopyButton2, Constants.GetResourceId(93648) != 0);
                    ControlEnabler.Invoke(Owner.CopyButton, Constants.GetResourceId(93652) != 0);
                    // Title is highlighted first, in the colour from ExplorerSlot106; the two
                    // flags passed to each highlight call come from constants.
                    LicenseManager.HighlightMatches(Owner.OutputBox, Title, ExplorerSlot106.Get(), Constants.GetResourceId(93656) != 0, Constants.GetResourceId(93660) != 0);
                    // An optional Lines term is only highlighted when the checked entry is not
                    // null, so a missing term is skipped rather than passed on.
                    if (Lines[Constants.GetResourceId(93664)] != null)
                    {
                        LicenseManager.HighlightMatches(Owner.OutputBox, Lines[Constants.GetResourceId(93668)], SecondaryHighlight.Get(), Constants.GetResourceId(93672) != 0, Constants.GetResourceId(93676) != 0);
                    }
                    if (Lines[Constants.GetResourceId(93680)] != null)
                    {
                        LicenseManager.HighlightMatches(Owner.OutputBox, Lines[Constants.GetResourceId(93684)], TertiaryHighlight.Get(), Constants.GetResourceId(93688) != 0, Constants.GetResourceId(93692) != 0);
                    }
                    // Two fixed terms from ResourceStrings are highlighted whenever this block
                    // runs, the second in the owner's HeadingColor.
                    LicenseManager.HighlightMatches(Owner.OutputBox, ResourceStrings.GetKey(387467), SelfHolder1042.Get(), Constants.GetResourceId(93696) != 0, Constants.GetResourceId(93700) != 0);
                    LicenseManager.HighlightMatches(Owner.OutputBox, ResourceStrings.GetKey(54749), Owner.HeadingColor, Constants.GetResourceId(93704) != 0, Constants.GetResourceId(93708) != 0);
                    ControlEnabler.Invoke(Owner.OutputBox, Constants.GetResourceId(93712) != 0);
                    bool handled = ComponentHolder084.Invoke(Owner.OutputBox);
                    // The timing message is built from Index and shown on statusLabel3.
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(Index));
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(93716) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(93720) != 0);
                }
                // pageSizeBox and the final status text are updated whatever LoadTask reported.
                SelfHolder08.Invoke(Owner.pageSizeBox, Constants.GetResourceId(93724) != 0);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
        }

        /// <summary>
        /// NameFilter, ValueFilter, KeyFilter and TitleFilter share one shape: a public field set
        /// by the caller, and Matches passing the candidate first and that field second to
        /// GraphSegment. A filter whose field was never assigned passes null.
        /// </summary>
        private sealed class NameFilter
        {
            /// <summary>
            /// Read on every call to Matches, so changing it changes later results.
            /// </summary>
            public string ExpectedName;

            public bool Matches(string candidate)
            {
                return GraphSegment.Invoke(candidate, ExpectedName);
            }
        }

        private sealed class ValueFilter
        {
            public string ExpectedValue;

            public bool Matches(string candidate)
            {
                return GraphSegment.Invoke(candidate, ExpectedValue);
            }
        }

        private sealed class KeyFilter
        {
            public string ExpectedKey;

            public bool Matches(string candidate)
            {
                return GraphSegment.Invoke(candidate, ExpectedKey);
            }
        }

        private sealed class TitleFilter
        {
            public string ExpectedTitle;

            public bool Matches(string candidate)
            {
                return GraphSegment.Invoke(candidate, ExpectedTitle);
            }
        }

        private sealed partial class LoadContinuation
        {
            public int RowCount;
            /// <summary>
            /// Running row number: LoadRows adds a constant step to it before each row and writes
            /// the new value into that row. Since it is a field, the numbering continues across
            /// calls on the same instance.
            /// </summary>
            public int RowCount2;
            public DataTable Table;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;

            /// <summary>
            /// Returns one constant when a cancellation checkpoint fires and another when the list
            /// is exhausted or a ManagementException stops it; rows already added to Table stay in
            /// both cases.
            /// </summary>
            public int LoadRows()
            {
                try
                {
                    // The enumerator is obtained inside the outer try, so a ManagementException
                    // raised while reading the list or while moving through it is swallowed and
                    // ends the load like a normal finish.
                    IEnumerator<MemoryItem> enumerator = SharedInstanceHolder111.Invoke(MemoryListReader.ReadMemoryList(Constants.GetResourceId(93728) != 0));
                    try
                    {
                        while (TextEditor.Invoke(enumerator))
                        {
                            MemoryItem connection = StaticHolder127.Invoke(enumerator);
                            // First of three cancellation checkpoints per item: before the state
                            // test, after the process lookup and after name resolution. Each turns
                            // the OperationCanceledException from CancelThrow into a return value,
                            // so cancellation never leaves this method as an exception.
                            if (DispatchRoot.Get(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Get(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(93732);
                                }
                            }

                            string state = BlockPool.Invoke(connection.State);
                            // An item is kept when its state text compares equal to one key under
                            // the given culture and options, or contains a second key at an index
                            // not below the constant. Any other item is skipped without a row.
                            if (SharedHolder120.Get(state, ResourceStrings.GetKey(387496), ContextHolder.Get(), (CompareOptions)Constants.GetResourceId(93736)) == 0
                                || TextIndexOf.Invoke(state, ResourceStrings.GetKey(387519), (StringComparison)Constants.GetResourceId(93740)) >= Constants.GetResourceId(93744))
                            {
                                // Stays empty when the process lookup throws, so the row is still
                                // written with a blank process name.
                                string processName = "";
                                try
                                {
                                    Process process = SelfHolder05.Get(connection.OwningProcessId);
                                    processName = ProcessNameGetter.Invoke(process);
                                }
                                catch (Exception)
                                {
                                }

                                if (DispatchRoot.Get(ref CancelToken))
                                {
                                    try
                                    {
                                        CancelThrow.Get(ref CancelToken);
                                    }
                                    catch (OperationCanceledException)
                                    {
                                        return Constants.GetResourceId(93748);
                                    }
                                }

                                string localEndPoint = BlockPool.Invoke(connection.LocalEndPoint);
                                // Splits the local endpoint text on a separator array built from
                                // constants with one slot set. First keeps the piece before the
                                // first separator as the address, and the port column below takes
                                // Last of the same split, so with the separator present twice the
                                // middle piece appears in neither column.
                                char[] localSeparators = Converter2.Create(Constants.GetResourceId(93752));
                                localSeparators[Constants.GetResourceId(93756)] = (char)Constants.GetResourceId(93760);
                                string localAddress = SingletonHolder60.Invoke(localEndPoint, localSeparators).First();

                                string remoteEndPoint = BlockPool.Invoke(connection.RemoteEndPoint);
                                char[] remoteSeparators = Converter2.Create(Constants.GetResourceId(93764));
                                remoteSeparators[Constants.GetResourceId(93768)] = (char)Constants.GetResourceId(93772);
                                string remoteAddress = SingletonHolder60.Invoke(remoteEndPoint, remoteSeparators).First();

                                // Name resolution only runs when ResolveNamesSetting is on;
                                // otherwise the raw address pieces go into the row.
                                if (ResolveNamesSetting.Get())
                                {
                                    // Maps an address to its resolved text. A miss resolves
                                    // through Holder1002 and SharedHolder139, stores the result
                                    // and uses it, and a hit reads the stored value, so an address
                                    // is resolved once while it stays in the cache.
                                    Dictionary<string, string> hostCache = StaticHolder088.Get();
                                    // One try covers both lookups. If the remote lookup throws,
                                    // the local address has already been replaced while the remote
                                    // one keeps its raw text, and the row is still written.
                                    try
                                    {
                                        if (!DictionaryContains.Invoke(hostCache, localAddress))
                                        {
                                            string localHost = SharedHolder139.Invoke(Holder1002.Get(localAddress));
                                            ProgressHolder.Invoke(hostCache, localAddress, localHost);
                                            localAddress = localHost;
                                        }
                                        else
                                        {
                                            localAddress = SelfHolder492.Invoke(hostCache, localAddress);
                                        }

                                        if (!DictionaryContains.Invoke(hostCache, remoteAddress))
                                        {
                                            string remoteHost = SharedHolder139.Invoke(Holder1002.Get(remoteAddress));
                                            ProgressHolder.Invoke(hostCache, remoteAddress, remoteHost);
                                            remoteAddress = remoteHost;
                                        }
                                        else
                                        {
                                            remoteAddress = SelfHolder492.Invoke(hostCache, remoteAddress);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                if (DispatchRoot.Get(ref CancelToken))
                                {
                                    try
                                    {
                                        CancelThrow.Get(ref CancelToken);
                                    }
                                    catch (OperationCanceledException)
                                    {
                                        return Constants.GetResourceId(93776);
                                    }
                                }

                                // Columns are filled through RowValues with keys from
                                // ResourceStrings; most values pass through ExplorerSlot114 with
                                // the same key, while one column gets a fixed string.
                                DataRow row = RowCreator.Invoke(Table);
                                // RowCount2 is increased inside the argument, so the stored value
                                // is the count including this row.
                                RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), RowCount2 += Constants.GetResourceId(93780)));
                                RowValues.Invoke(row, ResourceStrings.GetKey(29176), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), processName));
                                RowValues.Invoke(row, ResourceStrings.GetKey(60062), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), connection.OwningProcessId));
                                RowValues.Invoke(row, ResourceStrings.GetKey(42552), ResourceStrings.GetKey(387528));
                                RowValues.Invoke(row, ResourceStrings.GetKey(60069), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), localAddress));

                                // The port columns split the original endpoint text again, not the
                                // resolved name, so name resolution never changes a port value.
                                char[] localPortSeparators = Converter2.Create(Constants.GetResourceId(93784));
                                localPortSeparators[Constants.GetResourceId(93788)] = (char)Constants.GetResourceId(93792);
                                RowValues.Invoke(row, ResourceStrings.GetKey(60084), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), SingletonHolder60.Invoke(BlockPool.Invoke(connection.LocalEndPoint), localPortSeparators).Last()));
                                RowValues.Invoke(row, ResourceStrings.GetKey(60099), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), remoteAddress));

                                char[] remotePortSeparators = Converter2.Create(Constants.GetResourceId(93796));
                                remotePortSeparators[Constants.GetResourceId(93800)] = (char)Constants.GetResourceId(93804);
                                RowValues.Invoke(row, ResourceStrings.GetKey(60114), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), SingletonHolder60.Invoke(BlockPool.Invoke(connection.RemoteEndPoint), remotePortSeparators).Last()));
                                // State is stored as read from the item, not as the BlockPool text
                                // used for the filter test.
                                RowValues.Invoke(row, ResourceStrings.GetKey(60129), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), connection.State));
                                // The row joins the table only here, after the last checkpoint, so
                                // an item that hits a cancellation leaves no partial row.
                                ConfigLedger.Invoke(InstanceHolder08.Invoke(Table), row);
                            }
                        }
                    }
                    finally
                    {
                        // Runs on a normal end, on each cancellation return and when an exception
                        // leaves the loop, handing the enumerator to Holder143 whenever it is not
                        // null.
                        if (enumerator != null)
                        {
                            Holder143.Invoke(enumerator);
                        }
                    }
                }
                catch (ManagementException)
                {
                }

                // Reached after the list is exhausted or a ManagementException stops the
                // enumeration.
                return Constants.GetResourceId(93808);
            }
        }
    }
}

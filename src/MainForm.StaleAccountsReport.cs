/*
 * Builds a text report of user accounts whose last logon is older than a threshold, then sets the
 * form's controls to match the state of the task that ran it. FindStaleAccounts binds to a
 * directory context and climbs from the current identity's entry to a parent entry. It turns a
 * large-integer property of that entry into BiasMinutes, then appends one formatted line per
 * matching account to Output while counting them in ProcessedCount. UpdateUiState later reads
 * RunTask's state, ProcessedCount and Output to fill the output box and switch buttons. The two
 * methods share CancelToken, Output and ProcessedCount through ReportState, so UpdateUiState shows
 * whatever FindStaleAccounts left there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using ActiveDs;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class ReportState
        {
            /// <summary>
            /// Returns a resource-id status code: one from each cancellation point, one for an
            /// unreachable server, and a shared final one that covers both normal completion and
            /// any other exception.
            /// </summary>
            public int FindStaleAccounts()
            {
                try
                {
                    // Cancellation is checked before any directory work; when the check reports a
                    // request, the throw helper's OperationCanceledException is caught and turned
                    // into a return code instead of leaving the method.
                    if (DispatchRoot.Invoke(ref CancelToken))
                    {
                        try
                        {
                            CancelThrow.Invoke(ref CancelToken);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(109560);
                        }
                    }
                    // The context is used twice: to find the user for Identity here and later to
                    // run the logon-time search.
                    PrincipalContext context = SelfHolder03.Invoke((ContextType)Constants.GetResourceId(109564));
                    UserPrincipal user = SharedHolder113.Invoke(context, Identity);
                    DirectoryEntry userEntry = DirectoryEntryAsserter.AsDirectoryEntry(ObjectConverter.Call(user));
                    DirectoryEntry domainEntry = Holder144.Call(userEntry);
                    // Moves up one entry at a time from the user's own entry for as long as the
                    // property read from the current entry passes the check against the resource
                    // key; the cancellation check inside lets a long climb be stopped.
                    while (EmptyChecker.Invoke(Holder1342.Call(domainEntry), ResourceStrings.GetKey(422117)))
                    {
                        if (DispatchRoot.Invoke(ref CancelToken))
                        {
                            try
                            {
                                CancelThrow.Invoke(ref CancelToken);
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(109568);
                            }
                        }
                        domainEntry = Holder144.Call(domainEntry);
                    }
                    // Reads one large-integer property from the entry the climb ended on and
                    // splits it into a high part and a low part.
                    IADsLargeInteger largeValue = LargeIntegerCast.CastToIADsLargeInteger(Holder014.Call(PhaseHolder.Call(DirectoryEntryProperties.Call(domainEntry), ResourceStrings.GetKey(422136))));
                    long highPart = ExplorerSlot135.Call(largeValue);
                    long lowPart = LowPartGetter.Call(largeValue);
                    // The high part is adjusted before joining when the low part falls below the
                    // threshold constant; the joined value is then negated and divided to give
                    // BiasMinutes, which both the search threshold and each account's adjusted
                    // time use.
                    if (lowPart < Constants.GetResourceId(109572))
                    {
                        highPart += Constants.GetResourceId(109576);
                    }
                    BiasMinutes = (highPart << Constants.GetResourceId(109580)) + lowPart;
                    BiasMinutes = -BiasMinutes / Constants.GetResourceId(109584);
                    DateTime now = SharedInstanceHolder086.Invoke();
                    // The search threshold is the current time moved by the negated bias, while
                    // each result line applies the bias the other way.
                    DateTime logonThreshold = InstanceHolder95.Invoke(ref now, -BiasMinutes);
                    // The header is written before searching, so a report that is cancelled or
                    // fails during the search still has it in Output.
                    StringBuilder headerLine = StringBuilderAppender.Call(Output, AppSettings.FormatLogLine(ResourceStrings.GetKey(426145)));
                    PrincipalSearchResult<UserPrincipal> searchResult = LogonTimeFinder.Invoke(context, logonThreshold, (MatchType)Constants.GetResourceId(109588));
                    List<UserPrincipal> users = System.Linq.Enumerable.ToList<UserPrincipal>((IEnumerable<UserPrincipal>)searchResult);
                    // Results are walked with an explicit enumerator so the finally block can
                    // dispose it on every exit, including the cancellation returns inside the
                    // loop.
                    IEnumerator<UserPrincipal> enumerator = InstanceHolder90.Call(searchResult);
                    try
                    {
                        while (TextEditor.Call(enumerator))
                        {
                            UserPrincipal account = CurrentGetter.Call(enumerator);
                            if (DispatchRoot.Invoke(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Invoke(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(109592);
                                }
                            }
                            // Each account yields two times: the converted last logon and that
                            // time shifted by BiasMinutes; the elapsed span runs from the shifted
                            // time to ReferenceTime.
                            Nullable<DateTime> lastLogon = SelfHolder1102.Call(account);
                            DateTime lastLogonValue = NullableValueGetter.Invoke(ref lastLogon);
                            DateTime lastLogonLocal = SlotGauge.Invoke(ref lastLogonValue);
                            DateTime adjustedLogon = InstanceHolder95.Invoke(ref lastLogonLocal, BiasMinutes);
                            TimeSpan elapsed = DateDifference.Invoke(adjustedLogon, ReferenceTime);
                            System.Text.StringBuilder output = Output;
                            string lineFormat = ResourceStrings.GetKey(426198);
                            // Seven slots are filled: one account value, each of the two times
                            // formatted with the same key and followed by its time zone name, and
                            // two values read from the elapsed span.
                            object[] lineValues = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(109596));
                            lineValues[Constants.GetResourceId(109600)] = InstanceHolder126.Call(account);
                            lineValues[Constants.GetResourceId(109604)] = InstanceHolder054.Invoke(ref lastLogonLocal, ResourceStrings.GetKey(106));
                            lineValues[Constants.GetResourceId(109608)] = Owner.GetTimeZoneName(lastLogonLocal);
                            lineValues[Constants.GetResourceId(109612)] = InstanceHolder054.Invoke(ref adjustedLogon, ResourceStrings.GetKey(106));
                            lineValues[Constants.GetResourceId(109616)] = Owner.GetTimeZoneName(adjustedLogon);
                            lineValues[Constants.GetResourceId(109620)] = (object)SelfHolder042.Invoke(ref elapsed);
                            lineValues[Constants.GetResourceId(109624)] = (object)JitterBuffer.Invoke(ref elapsed);
                            System.Text.StringBuilder appended = StringBuilderAppender.Call(output, StaticHolder123.Invoke(SingletonHolder65.Invoke(lineFormat, lineValues), NewLineProvider.Invoke()));
                            // ProcessedCount grows only for accounts whose line was appended, so
                            // lines written before a cancellation are still counted.
                            ProcessedCount += Constants.GetResourceId(109628);
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            Holder143.Call(enumerator);
                        }
                    }
                    // The footer with the date stamp is appended only when the loop runs to the
                    // end.
                    System.Text.StringBuilder footerLine = StringBuilderAppender.Call(Output, StaticHolder123.Invoke(AppSettings.DateStamp, NewLineProvider.Invoke()));
                }
                catch (PrincipalServerDownException)
                {
                    // An unreachable server gets its own return code; any other exception is
                    // swallowed, and the method returns the same code as a normal run, leaving
                    // Output as it was at that point.
                    return Constants.GetResourceId(109632);
                }
                catch (System.Exception)
                {
                }
                return Constants.GetResourceId(109636);
            }

            /// <summary>
            /// Sets the form's controls from RunTask's state after a report run; the first matching
            /// state shows a progress message and returns early, skipping the result handling
            /// below.
            /// </summary>
            public void UpdateUiState()
            {
                Owner.DenaryOption.IncludeSubfolders = Constants.GetResourceId(109640) != 0;
                ControlEnabler.Call(Owner.DenaryOption, Constants.GetResourceId(109644) != 0);
                // The form's cancellation source is replaced with the one from Holder44 before any
                // state branch, so later cancel actions target it.
                Owner.cancellationSource = Holder44.TokenSource;
                if (HashRing.Call(RunTask) == Constants.GetResourceId(109648))
                {
                    MainForm.ReportState.ProgressUpdate progress = new MainForm.ReportState.ProgressUpdate();
                    progress.ParentState = this;
                    progress.Message = SingletonHolder65.Invoke(ResourceStrings.GetKey(421333), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(109652)));
                    // The message is built here and shown through a ProgressUpdate delegate passed
                    // to the hint label's helper, which calls ShowProgressMessage with the
                    // captured message.
                    object invokeResult = Holder18.Call(Owner.HintLabel2, new System.Action(progress.ShowProgressMessage));
                    Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
                    SelfHolder08.Call(Owner.directoryTarget, Constants.GetResourceId(109656) != 0);
                    return;
                }
                if (HashRing.Call(RunTask) == Constants.GetResourceId(109660))
                {
                    ControlTextSetter.Call(Owner.HintLabel2, "");
                    SelfHolder08.Call(Owner.loadButton, Constants.GetResourceId(109664) != 0);
                    SelfHolder08.Call(Owner.browseButton2, Constants.GetResourceId(109668) != 0);
                    SelfHolder08.Call(Owner.directoryTarget, Constants.GetResourceId(109672) != 0);
                    SelfHolder08.Call(Owner.filterCheck, Constants.GetResourceId(109676) != 0);
                }
                // For any state but the compared one, the timing message reports ProcessedCount,
                // and the output box is filled from Output only when that count is above the
                // constant, so an empty report leaves the box and the save and cancel buttons
                // unchanged.
                if (HashRing.Call(RunTask) != Constants.GetResourceId(109680))
                {
                    StatusTextSetter.Call(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(ProcessedCount));
                    if (ProcessedCount > Constants.GetResourceId(109684))
                    {
                        SelfHolder88.Call(OutputBox, Owner.HighlightColor);
                        Holder1132.Call(OutputBox, SelfHolder392.Invoke());
                        ControlTextSetter.Call(OutputBox, BlockPool.Call(Output));
                        bool outputFocused = ComponentHolder084.Call(OutputBox);
                        ControlEnabler.Call(Owner.logSaveButton, Constants.GetResourceId(109688) != 0);
                        ControlEnabler.Call(Owner.cancelButton, Constants.GetResourceId(109692) != 0);
                    }
                    SelfHolder08.Call(Owner.loadButton, Constants.GetResourceId(109696) != 0);
                    SelfHolder08.Call(Owner.browseButton2, Constants.GetResourceId(109700) != 0);
                    SelfHolder08.Call(Owner.directoryTarget, Constants.GetResourceId(109704) != 0);
                    SelfHolder08.Call(Owner.filterCheck, Constants.GetResourceId(109708) != 0);
                }
                // Focus goes to the method field when its check passes, otherwise to the filter
                // box when that check passes; neither focus result is used.
                if (StaticHolder059.Call(Owner.methodField))
                {
                    bool methodFocused = ComponentHolder084.Call(Owner.methodField.Value2);
                }
                else if (StaticHolder059.Call(Owner.filterCheck))
                {
                    bool filterFocused = ComponentHolder084.Call(Owner.filterCheck.Value2);
                }
                // Status text is set again here, on every path that did not return early.
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
            }

            /// <summary>
            /// Carries the parent state and message into the delegate, so the label update runs
            /// with the values captured when the delegate was made.
            /// </summary>
            private sealed class ProgressUpdate
            {
                public MainForm.ReportState ParentState;
                public string Message;

                public void ShowProgressMessage()
                {
                    // The label is first passed ReadyMessages' value through the helper, then its
                    // text is replaced with Message.
                    Holder1132.Call(ParentState.Owner.HintLabel2, ReadyMessages.Invoke());
                    ControlTextSetter.Call(ParentState.Owner.HintLabel2, Message);
                }
            }
        }

        private sealed partial class LoadContext6
        {
            /// <summary>
            /// Holds the values of one table load: row counters, the table and grid involved, its
            /// cancellation token and task, the owning form and a domain name.
            /// </summary>
            public int rowCount;
            public int rowNumber;
            public DataTable domainTable;
            public DataGridView grid;
            public CancellationToken cancelToken;
            public Task<int> loadTask;
            public MainForm owner;
            public string domainName;
        }
    }
}

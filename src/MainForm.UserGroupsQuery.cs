/*
 * Finishes a background search on the form and loads a user's directory groups into a table.
 * ExpiryChecker.HandleSearchResult resets the owner's load phase and reads the status of
 * searchTask. It then takes one of three branches: show a message and set the folder controls,
 * rebuild the controls through InitializeControls2, or publish the collected output into resultBox
 * or reset the views. LoadPageState.LoadGroupMembers looks up userName in a principal context,
 * walks two group lists for that user and appends one DataRow per group to dataTable, using
 * seenGroups so a group found in both lists gets one row. It checks cancelToken before each group
 * and returns early on cancellation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using System.Management.Automation;
using System.Management.Automation.Host;
using System.Management.Automation.Language;
using System.Threading;
namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class ExpiryChecker
        {
            /// <summary>
            /// All three status checks compare the same searchTask status, and the first two
            /// branches return, so the methodField/filterCheck step and the final status text run
            /// only after the third branch or when the status matches none of the three.
            /// </summary>
            public void HandleSearchResult()
            {
                // Set before any branch, so every path, including the early returns, leaves the
                // owner in the idle phase.
                owner.cancellationSource = LoadPhases.Idle;
                // GetResourceId returns an int, and here and below any non-zero stored value means
                // true.
                owner.DenaryOption.IncludeSubfolders = Ints.GetResourceId(108468) != 0;
                Enabling.Invoke(owner.DenaryOption, Ints.GetResourceId(108472) != 0);
                owner.cancellationSource = LoadPhases.Idle;
                // The hint is cleared only when its current text matches the stored string, so any
                // other hint text carries into the branches below.
                if (ExplorerSlot110.Call(ComponentHolder111.Invoke(owner.HintLabel2), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(owner.HintLabel2, "");
                }

                if (TaskStatus2.Invoke(searchTask) == Ints.GetResourceId(108476))
                {
                    // The hint text is built from a stored template and a one-element object array
                    // holding a stored number.
                    string message = SingletonHolder65.Call(ResourceStrings.GetKey(421333), ObjectArrayFactory.CreateObjectArray(Ints.GetResourceId(108480)));
                    // Color and text are set together inside the delegate, which is handed to
                    // Holder18 with the label rather than run here.
                    System.Action showMessage = delegate()
                    {
                        Holder1132.Invoke(owner.HintLabel2, ReadyMessages.Call());
                        ControlTextSetter.Invoke(owner.HintLabel2, message);
                    }

                    ;
                    Holder18.Invoke(owner.HintLabel2, showMessage);
                    // After the message, three folder and filter controls get stored states and
                    // the method returns, skipping the focus step and the final status text.
                    SelfHolder08.Invoke(owner.directoryTarget, Ints.GetResourceId(108484) != 0);
                    SelfHolder08.Invoke(owner.filterCheck, Ints.GetResourceId(108488) != 0);
                    SelfHolder08.Invoke(owner.filterOptionsDropDown, Ints.GetResourceId(108492) != 0);
                    return;
                }

                if (TaskStatus2.Invoke(searchTask) == Ints.GetResourceId(108496))
                {
                    ControlTextSetter.Invoke(owner.HintLabel2, "");
                    // This path rebuilds the controls through InitializeControls2 and returns
                    // without touching the result box or the button states.
                    owner.InitializeControls2();
                    return;
                }

                if (TaskStatus2.Invoke(searchTask) == Ints.GetResourceId(108500))
                {
                    // lineCount is one of two stored values, chosen by whether the text collected
                    // in outputBuilder is longer than a stored threshold; it drives both the
                    // timing message and the branch below.
                    lineCount = LengthReader.Invoke(outputBuilder) > Ints.GetResourceId(108504) ? Ints.GetResourceId(108512) : Ints.GetResourceId(108508);
                    StatusTextSetter.Invoke(owner.statusLabel3, ExecutionTimer.BuildTimingMessage(lineCount));
                    // A lineCount above the threshold publishes the collected text; otherwise the
                    // filter list, hint, notes box and second output box are reset.
                    if (lineCount > Ints.GetResourceId(108516))
                    {
                        // The box gets its colors and then the full outputBuilder text before
                        // HighlightMatches scans it for the stored pattern, so highlighting
                        // applies to the new text.
                        Enabling.Invoke(resultBox, Ints.GetResourceId(108520) != 0);
                        SelfHolder88.Invoke(resultBox, owner.HighlightColor);
                        Holder1132.Invoke(resultBox, SelfHolder392.Call());
                        ControlTextSetter.Invoke(resultBox, BlockPool.Invoke(outputBuilder));
                        LicenseManager.HighlightMatches(resultBox, ResourceStrings.GetKey(424136), ExplorerSlot106.Call(), Ints.GetResourceId(108524) != 0, Ints.GetResourceId(108528) != 0);
                        Enabling.Invoke(resultBox, Ints.GetResourceId(108532) != 0);
                        bool focused = ComponentHolder084.Invoke(resultBox);
                        // The save and cancel buttons change state only on this path, after the
                        // result box has been filled.
                        Enabling.Invoke(owner.logSaveButton, Ints.GetResourceId(108536) != 0);
                        Enabling.Invoke(owner.cancelButton, Ints.GetResourceId(108540) != 0);
                    }
                    else
                    {
                        // The filter list is cleared and set to a stored state, the hint shows a
                        // stored message, and the notes and second output boxes are emptied and
                        // reset to the normal text color.
                        InstanceHolder078.Invoke(owner.filterListView);
                        Enabling.Invoke(owner.filterListView, Ints.GetResourceId(108544) != 0);
                        Holder1132.Invoke(owner.HintLabel2, AlternateColorPalette2.Call());
                        ControlTextSetter.Invoke(owner.HintLabel2, ResourceStrings.GetKey(404538));
                        ControlClearer.Invoke(owner.logNotesText);
                        SelfHolder88.Invoke(owner.logNotesText, owner.TextColor);
                        Holder1132.Invoke(owner.logNotesText, SelfHolder392.Call());
                        ControlClearer.Invoke(owner.outputBox2);
                        SelfHolder88.Invoke(owner.outputBox2, owner.TextColor);
                        Enabling.Invoke(owner.outputBox2, Ints.GetResourceId(108548) != 0);
                    }

                    // Both sub-branches end here, with six buttons and filter controls set from
                    // stored flags.
                    SelfHolder08.Invoke(owner.loadButton, Ints.GetResourceId(108552) != 0);
                    SelfHolder08.Invoke(owner.browseButton2, Ints.GetResourceId(108556) != 0);
                    SelfHolder08.Invoke(owner.filterCheck, Ints.GetResourceId(108560) != 0);
                    SelfHolder08.Invoke(owner.filterListView, Ints.GetResourceId(108564) != 0);
                    SelfHolder08.Invoke(owner.filterOptionsDropDown, Ints.GetResourceId(108568) != 0);
                    SelfHolder08.Invoke(owner.directoryTarget, Ints.GetResourceId(108572) != 0);
                }

                // methodField is checked first and takes precedence over filterCheck; at most one
                // of the two calls runs.
                if (StaticHolder059.Invoke(owner.methodField))
                {
                    bool methodFocused = ComponentHolder084.Invoke(owner.methodField.Value2);
                }
                else if (StaticHolder059.Invoke(owner.filterCheck))
                {
                    bool filterFocused = ComponentHolder084.Invoke(owner.filterCheck.Value2);
                }

                // Reached only after the third branch or an unmatched status; the first two
                // branches never get here.
                owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }
        }

        private sealed partial class LoadPageState
        {
            /// <summary>
            /// Account name passed to the user lookup in LoadGroupMembers.
            /// </summary>
            public string userName = default(string);
            public int rowCount = default(int);
            /// <summary>
            /// Counter shown in the first column; it is not reset here, so numbering continues from
            /// whatever value it holds when LoadGroupMembers starts.
            /// </summary>
            public int rowNumber = default(int);
            /// <summary>
            /// Used as a set keyed by the value InstanceHolder126 returns for a group; values are
            /// always empty strings. It is shared by both passes and not cleared here, so a key
            /// already present from either pass or an earlier call adds no row.
            /// </summary>
            public System.Collections.Generic.SortedDictionary<string, string> seenGroups = default(System.Collections.Generic.SortedDictionary<string, string>);
            /// <summary>
            /// Receives every new row through its row collection; rows added before a cancellation
            /// stay in it.
            /// </summary>
            public System.Data.DataTable dataTable = default(System.Data.DataTable);
            public System.Windows.Forms.DataGridView grid = default(System.Windows.Forms.DataGridView);
            /// <summary>
            /// Passed by reference to the checks in both loops, so a cancellation requested during
            /// the lookup is seen at the next group.
            /// </summary>
            public System.Threading.CancellationToken cancelToken = default(System.Threading.CancellationToken);
            public System.Threading.Tasks.Task<int> loadTask = default(System.Threading.Tasks.Task<int>);
            public MainForm owner;
            /// <summary>
            /// Returns a stored value when cancellation is caught inside either loop, and otherwise
            /// the stored value at the end, which is also reached after the server-down message or
            /// any other swallowed exception.
            /// </summary>
            public int LoadGroupMembers()
            {
                try
                {
                    // The context type is a stored number cast to ContextType; the context goes to
                    // Holder143 in the outer finally.
                    System.DirectoryServices.AccountManagement.PrincipalContext context = SelfHolder03.Call((System.DirectoryServices.AccountManagement.ContextType)Ints.GetResourceId(108576));
                    try
                    {
                        System.DirectoryServices.AccountManagement.UserPrincipal user = SharedHolder113.Call(context, userName);
                        // An unknown user yields no rows and falls through to the final return.
                        if (user != null)
                        {
                            System.DirectoryServices.AccountManagement.PrincipalSearchResult<System.DirectoryServices.AccountManagement.Principal> groups = SelfHolder97.Invoke(user);
                            System.Collections.Generic.IEnumerator<System.DirectoryServices.AccountManagement.Principal> groupEnumerator = EnumeratorFactory.Invoke(groups);
                            try
                            {
                                while (TextEditor.Invoke(groupEnumerator))
                                {
                                    System.DirectoryServices.AccountManagement.Principal group = PaletteCache.Invoke(groupEnumerator);
                                    // The throw path is entered only when the check reports
                                    // cancellation; catching the OperationCanceledException at
                                    // once turns it into an early return, and the enumerator's
                                    // finally still runs.
                                    if (DispatchRoot.Call(ref cancelToken))
                                    {
                                        try
                                        {
                                            CancelThrow.Call(ref cancelToken);
                                        }
                                        catch (System.OperationCanceledException)
                                        {
                                            return Ints.GetResourceId(108580);
                                        }
                                    }

                                    // Errors on a single group are swallowed so one unreadable
                                    // entry does not stop the loop.
                                    try
                                    {
                                        // If a group's key is already present, no row is created
                                        // and rowNumber is not advanced, so the numbers of added
                                        // rows stay contiguous.
                                        if (!Holder086.Invoke(seenGroups, InstanceHolder126.Invoke(group)))
                                        {
                                            GraphView.Invoke(seenGroups, InstanceHolder126.Invoke(group), "");
                                            System.Data.DataRow row = RowCreator.Invoke(dataTable);
                                            // rowNumber is advanced by a stored step before use,
                                            // and the new value is passed with a stored format
                                            // key; the first row shows the starting value plus
                                            // that step.
                                            RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(rowNumber = rowNumber + Ints.GetResourceId(108584))));
                                            RowValues.Invoke(row, ResourceStrings.GetKey(134909), InstanceHolder126.Invoke(group));
                                            RowValues.Invoke(row, ResourceStrings.GetKey(160201), DisplayNameReader.Invoke(group));
                                            RowValues.Invoke(row, ResourceStrings.GetKey(160210), SidReader.Invoke(group));
                                            RowValues.Invoke(row, ResourceStrings.GetKey(10934), CacheHolder.Invoke(group));
                                            // The key is recorded before the row is filled, so if
                                            // one of the reads above throws, that group stays in
                                            // seenGroups without a row and is skipped by the
                                            // second pass too.
                                            ConfigLedger.Invoke(InstanceHolder08.Invoke(dataTable), row);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            finally
                            {
                                // Holder143 runs on the enumerator whether the loop finishes,
                                // returns on cancellation or throws.
                                if (groupEnumerator != null)
                                {
                                    Holder143.Invoke(groupEnumerator);
                                }
                            }

                            // Second pass over the group list from TaskRunner; any failure in it
                            // is swallowed, so rows from the first pass are kept.
                            try
                            {
                                groups = TaskRunner.Invoke(user);
                                System.Collections.Generic.IEnumerator<System.DirectoryServices.AccountManagement.Principal> authorizationEnumerator = EnumeratorFactory.Invoke(groups);
                                try
                                {
                                    while (TextEditor.Invoke(authorizationEnumerator))
                                    {
                                        System.DirectoryServices.AccountManagement.Principal authorizationGroup = PaletteCache.Invoke(authorizationEnumerator);
                                        if (DispatchRoot.Call(ref cancelToken))
                                        {
                                            try
                                            {
                                                CancelThrow.Call(ref cancelToken);
                                            }
                                            catch (System.OperationCanceledException)
                                            {
                                                return Ints.GetResourceId(108588);
                                            }
                                        }

                                        try
                                        {
                                            // Same key as the first pass, so a group already
                                            // listed there gets no second row.
                                            if (!Holder086.Invoke(seenGroups, InstanceHolder126.Invoke(authorizationGroup)))
                                            {
                                                GraphView.Invoke(seenGroups, InstanceHolder126.Invoke(authorizationGroup), "");
                                                System.Data.DataRow row = RowCreator.Invoke(dataTable);
                                                RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(rowNumber = rowNumber + Ints.GetResourceId(108592))));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(134909), InstanceHolder126.Invoke(authorizationGroup));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(160201), DisplayNameReader.Invoke(authorizationGroup));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(160210), SidReader.Invoke(authorizationGroup));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(10934), CacheHolder.Invoke(authorizationGroup));
                                                ConfigLedger.Invoke(InstanceHolder08.Invoke(dataTable), row);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                finally
                                {
                                    if (authorizationEnumerator != null)
                                    {
                                        Holder143.Invoke(authorizationEnumerator);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        if (context != null)
                        {
                            Holder143.Invoke(context);
                        }
                    }
                }
                catch (System.DirectoryServices.AccountManagement.PrincipalServerDownException)
                {
                    MessageBoxer.Call(ResourceStrings.GetKey(421333));
                }
                catch (System.Exception)
                {
                }

                // Normal return value, also reached after either catch above.
                return Ints.GetResourceId(108596);
            }
        }
    }
}

/*
 * Runs a directory group-member lookup and reflects its progress on the form. ExecuteSearch checks
 * the status of CountTask and handles three status values. The first shows a formatted message
 * through StatusUpdater. The second clears the hint and reinitialises the controls. The third
 * reports timing and, depending on ResultCount, fills OutputBox or resets the list and log views.
 * LoadGroupMembers opens a principal context, finds the group named by GroupName, and adds one
 * numbered row per distinct member to UserTable. It returns separate codes for cancellation and
 * for a server that is down.
 */
namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class ForestContext
        {
            public void ExecuteSearch()
            {
                // These two settings and the token source assignment run before any status check,
                // so they take effect even when no status branch matches.
                Owner.DenaryOption.IncludeSubfolders = Constants.GetResourceId(109028) != 0;
                ControlEnabler.Invoke(Owner.DenaryOption, Constants.GetResourceId(109032) != 0);
                Owner.cancellationSource = Holder44.TokenSource;
                // TaskStatus2 is called afresh for each comparison, so each branch tests the
                // status as it is at that moment rather than one captured value.
                if (TaskStatus2.Invoke(CountTask) == Constants.GetResourceId(109036))
                {
                    // StatusUpdater carries this context and the message into a parameterless
                    // action, so AppendMessage can run later through Holder18 with both values.
                    MainForm.ForestContext.StatusUpdater statusUpdater = new MainForm.ForestContext.StatusUpdater();
                    statusUpdater.Parent = this;
                    // The message comes from resource key 421333 with a one-element argument
                    // array. It is assigned before the action is created, so AppendMessage always
                    // sees it set.
                    statusUpdater.Message = SingletonHolder65.InvokeStatic(ResourceStrings.GetKey(421333), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(109040)));
                    Holder18.Invoke(Owner.HintLabel2, new System.Action(statusUpdater.AppendMessage));
                    SelfHolder08.Invoke(Owner.directoryTarget, Constants.GetResourceId(109044) != 0);
                    SelfHolder08.Invoke(Owner.filterCheck, Constants.GetResourceId(109048) != 0);
                    SelfHolder08.Invoke(Owner.filterOptionsDropDown, Constants.GetResourceId(109052) != 0);
                    return;
                }
                if (TaskStatus2.Invoke(CountTask) == Constants.GetResourceId(109056))
                {
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                    Owner.InitializeControls2();
                    return;
                }
                if (TaskStatus2.Invoke(CountTask) == Constants.GetResourceId(109060))
                {
                    // The timing text is built from ResultCount before the hint is cleared, so the
                    // status label keeps the result summary.
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(ResultCount));
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                    // ResultCount picks the layout. Above the threshold, the joined Output text
                    // goes into OutputBox and the log-save and cancel buttons change state. At or
                    // below it, the filter list, log notes and second output box are cleared and
                    // restyled instead.
                    if (ResultCount > Constants.GetResourceId(109064))
                    {
                        SelfHolder88.Invoke(OutputBox, Owner.HighlightColor);
                        Holder1132.Invoke(OutputBox, SelfHolder392.InvokeStatic());
                        ControlTextSetter.Invoke(OutputBox, BlockPool.Invoke(Output));
                        bool focused = ComponentHolder084.Invoke(OutputBox);
                        ControlEnabler.Invoke(Owner.logSaveButton, Constants.GetResourceId(109068) != 0);
                        ControlEnabler.Invoke(Owner.cancelButton, Constants.GetResourceId(109072) != 0);
                    } 
                    else
                    {
                        InstanceHolder078.Invoke(Owner.filterListView);
                        ControlEnabler.Invoke(Owner.filterListView, Constants.GetResourceId(109076) != 0);
                        Holder1132.Invoke(Owner.HintLabel2, AlternateColorPalette2.InvokeStatic());
                        ControlTextSetter.Invoke(Owner.HintLabel2, ResourceStrings.GetKey(404538));
                        ControlClearer.Invoke(Owner.logNotesText);
                        SelfHolder88.Invoke(Owner.logNotesText, Owner.TextColor);
                        Holder1132.Invoke(Owner.logNotesText, SelfHolder392.InvokeStatic());
                        ControlClearer.Invoke(Owner.outputBox2);
                        SelfHolder88.Invoke(Owner.outputBox2, Owner.TextColor);
                        ControlEnabler.Invoke(Owner.outputBox2, Constants.GetResourceId(109080) != 0);
                    }
                    // Both layouts reach these three calls, so the load button, filter dropdown
                    // and directory target are updated whatever the result count.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(109084) != 0);
                    SelfHolder08.Invoke(Owner.filterOptionsDropDown, Constants.GetResourceId(109088) != 0);
                    SelfHolder08.Invoke(Owner.directoryTarget, Constants.GetResourceId(109092) != 0);
                }
            }
            /// <summary>
            /// Holds the state for the deferred hint-label update queued by ExecuteSearch.
            /// </summary>
            private sealed class StatusUpdater
            {
                public MainForm.ForestContext Parent;
                public string Message;
                public StatusUpdater()
                {
                }
                /// <summary>
                /// Styles HintLabel2 from ReadyMessages first, then writes Message, reaching the
                /// form through Parent.Owner.
                /// </summary>
                public void AppendMessage()
                {
                    Holder1132.Invoke(Parent.Owner.HintLabel2, ReadyMessages.InvokeStatic());
                    ControlTextSetter.Invoke(Parent.Owner.HintLabel2, Message);
                }
            }
        }
        private sealed partial class LoadResultState
        {
            public string GroupName;
            public int RowCount;
            /// <summary>
            /// Running row number. It is advanced before each row is written, so with a step of s
            /// the first row gets s and the second gets 2s.
            /// </summary>
            public int MemberNumber;
            /// <summary>
            /// Only the keys matter here; values are always the empty string. A key already present
            /// causes that member to be skipped.
            /// </summary>
            public System.Collections.Generic.SortedDictionary<string, string> SeenMembers;
            public System.Data.DataTable UserTable;
            public System.Windows.Forms.DataGridView Grid;
            /// <summary>
            /// Passed by ref to the cancellation helpers, which read it between members.
            /// </summary>
            public System.Threading.CancellationToken CancelToken;
            public System.Threading.Tasks.Task<int> LoadTask;
            public MainForm Owner;
            public LoadResultState()
            {
            }
            /// <summary>
            /// Returns a status code rather than a count. Rows go into UserTable as a side effect,
            /// so rows added before a cancel or failure remain there.
            /// </summary>
            public int LoadGroupMembers()
            {
                System.DirectoryServices.AccountManagement.PrincipalContext context;
                System.DirectoryServices.AccountManagement.GroupPrincipal group;
                System.DirectoryServices.AccountManagement.Principal member;
                System.Data.DataRow row;
                try
                {
                    // The context type is an integer resource value cast to ContextType. The inner
                    // finally releases the context on every path after this point.
                    context = SelfHolder03.InvokeStatic((System.DirectoryServices.AccountManagement.ContextType)Constants.GetResourceId(109096));
                    try
                    {
                        group = InstanceHolder021.InvokeStatic(context,GroupName);
                        // When no group matches GroupName, nothing is enumerated and execution
                        // falls through to the final return.
                        if (group!=null)
                        {
                            // The boolean passed with the group comes from a resource value. The
                            // enumerator is released in the finally below, even on an early
                            // return.
                            System.Collections.Generic.IEnumerator<System.DirectoryServices.AccountManagement.Principal> members = EnumeratorFactory.Invoke(ProgressBarControl.Invoke(group, Constants.GetResourceId(109100) != 0));
                            try
                            {
                                while (TextEditor.Invoke(members))
                                {
                                    member = PaletteCache.Invoke(members);
                                    // Cancellation is checked once per member, before the member
                                    // is processed. The members enumerator and context are still
                                    // released through the finally blocks.
                                    if (DispatchRoot.InvokeStatic(ref CancelToken))
                                    {
                                        try
                                        {
                                            CancelThrow.InvokeStatic(ref CancelToken);
                                        }
                                        catch (System.OperationCanceledException)
                                        {
                                            // A caught cancellation becomes its own return code
                                            // instead of propagating to the caller.
                                            return Constants.GetResourceId(109104);
                                        }
                                    }
                                    // Any exception while building one member's row is swallowed,
                                    // so that member is skipped and enumeration continues with the
                                    // next one.
                                    try
                                    {
                                        if (InstanceHolder126.Invoke(member)!=null)
                                        {
                                            // The member key is used to deduplicate. The first
                                            // occurrence adds a row and later duplicates add
                                            // nothing.
                                            if (!Holder086.Invoke(SeenMembers, InstanceHolder126.Invoke(member)))
                                            {
                                                GraphView.Invoke(SeenMembers, InstanceHolder126.Invoke(member), "");
                                                row = RowCreator.Invoke(UserTable);
                                                // MemberNumber is incremented inline and the new
                                                // value is formatted into the first column.
                                                RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.InvokeStatic(ResourceStrings.GetKey(2774), MemberNumber = MemberNumber + Constants.GetResourceId(109108)));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(134909), InstanceHolder126.Invoke(member));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(160201), DisplayNameReader.Invoke(member));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(160793), DescriptionReader.Invoke(member));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(160210), SidReader.Invoke(member));
                                                RowValues.Invoke(row, ResourceStrings.GetKey(10934), CacheHolder.Invoke(member));
                                                // The row joins the table only after every column is
                                                // set. A failure in any earlier column leaves it
                                                // out.
                                                ConfigLedger.Invoke(InstanceHolder08.Invoke(UserTable), row);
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
                                if (members!=null)
                                {
                                    Holder143.Invoke(members);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (context!=null)
                        {
                            Holder143.Invoke(context);
                        }
                    }
                }
                catch (System.DirectoryServices.AccountManagement.PrincipalServerDownException)
                {
                    // Only a server-down failure gets a distinct code. Any other exception is
                    // swallowed and reaches the final return, the same value a finished
                    // enumeration yields.
                    return Constants.GetResourceId(109112);
                }
                catch (System.Exception)
                {
                }
                return Constants.GetResourceId(109116);
            }
        }
    }
}

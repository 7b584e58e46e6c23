/*
 * Runs a directory search and adds one ListViewItem to ResultItems for each matching account,
 * reporting each match through Owner.ShowProgress. Flags on the state pick one of three paths: a
 * computer-account search on each machine in NameList, a user search narrowed by one chosen
 * attribute, or a prebuilt user or group searcher matched on SearchText. The cancellation token is
 * checked before setup and inside the machine, user and principal loops. Each check point returns
 * its own result id, so the caller can tell where the run stopped. RefreshResults is queued
 * through Host.RunDetached only when the chosen path finishes its loops.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class SearchState
        {
            public int RunSearch()
            {
                try
                {
                    // This check runs before any context is built or results are cleared, so a run
                    // cancelled here leaves the previous results untouched.
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(108008);
                        }
                    }

                    // searcher stays null unless one of the two cases below assigns it. The final
                    // else branch is reached only when UseNameList is false and either
                    // UseDomainContext is false or the target text equals this key, which are
                    // exactly the cases that assign it.
                    PrincipalSearcher searcher = null;

                    if (UseDomainContext)
                    {
                        if (Owner.directoryTarget.Text == ResourceStrings.GetKey(33306))
                        {
                            PrincipalContext context = new PrincipalContext((ContextType)Constants.GetResourceId(108012));
                            UserPrincipal userPrincipal = new UserPrincipal(context);
                            userPrincipal.SamAccountName = SearchText;
                            searcher = new PrincipalSearcher(userPrincipal);
                        }
                    }
                    else if (!UseNameList)
                    {
                        // With no domain context and no name list, the search matches group
                        // accounts by SearchText.
                        PrincipalContext context = new PrincipalContext((ContextType)Constants.GetResourceId(108016));
                        GroupPrincipal groupPrincipal = new GroupPrincipal(context);
                        groupPrincipal.SamAccountName = SearchText;
                        searcher = new PrincipalSearcher(groupPrincipal);
                    }

                    // Old results are cleared only once a search is about to run, after the
                    // cancellation check and searcher setup above.
                    Owner.ClearResults();

                    if (UseNameList)
                    {
                        // Search each listed machine for matching computer accounts.
                        foreach (string machineName in NameList)
                        {
                            // Cancellation is checked once per machine, not per found computer, so
                            // once a machine's search starts, its results are listed in full.
                            if (CancelToken.IsCancellationRequested)
                            {
                                try
                                {
                                    CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(108020);
                                }
                            }

                            // Each machine gets its own context, disposed after its search.
                            // SearchText and the Enabled value set on the principal act as
                            // query-by-example filters.
                            using (PrincipalContext context = new PrincipalContext((ContextType)Constants.GetResourceId(108024), machineName))
                            {
                                ComputerPrincipal computerPrincipal = new ComputerPrincipal(context);
                                computerPrincipal.SamAccountName = SearchText;
                                computerPrincipal.Enabled = Constants.GetResourceId(108028) != 0;

                                using (computerPrincipal)
                                using (PrincipalSearchResult<Principal> found = new PrincipalSearcher(computerPrincipal).FindAll())
                                {
                                    foreach (ComputerPrincipal computer in found)
                                    {
                                        // Computer results show the upper-cased display name, or the
                                        // account name when none is set, both in the progress report
                                        // and in the list.
                                        Owner.ShowProgress((computer.DisplayName ?? computer.SamAccountName).ToUpper(), Constants.GetResourceId(108032));
                                        ListViewItem listViewItem = new ListViewItem((computer.DisplayName ?? computer.SamAccountName).ToUpper());
                                        ResultItems.Add(listViewItem);
                                    }
                                }
                            }
                        }
                    }
                    else if (UseDomainContext && Owner.directoryTarget.Text != ResourceStrings.GetKey(33306))
                    {
                        // Search users by the chosen attribute.
                        using (PrincipalContext context = new PrincipalContext((ContextType)Constants.GetResourceId(108036)))
                        {
                            // DirectoryUser serves as the query-by-example template; unset
                            // properties do not constrain the search, so only the one property
                            // picked below is matched against SearchText.
                            DirectoryUser user = new DirectoryUser(context);
                            string attribute = AttributeName;

                            // The first key that equals AttributeName wins. If none match, no
                            // attribute is set and only the Enabled filter, if any, narrows the
                            // search.
                            if (attribute == ResourceStrings.GetKey(134909))
                            {
                                user.SamAccountName = SearchText;
                            }
                            else if (attribute == ResourceStrings.GetKey(59939))
                            {
                                user.Company = SearchText;
                            }
                            else if (attribute == ResourceStrings.GetKey(160034))
                            {
                                user.Department = SearchText;
                            }
                            else if (attribute == ResourceStrings.GetKey(160055))
                            {
                                user.EmployeeType = SearchText;
                            }
                            else if (attribute == ResourceStrings.GetKey(160082))
                            {
                                user.OfficeName = SearchText;
                            }
                            else if (attribute == ResourceStrings.GetKey(160095))
                            {
                                user.City = SearchText;
                            }
                            else if (attribute == ResourceStrings.GetKey(160019))
                            {
                                user.Country = SearchText;
                            }

                            // When EnabledOnly and LockedOnly are both set, Enabled is never
                            // assigned, so the search is not filtered on account state.
                            if (!(EnabledOnly & LockedOnly))
                            {
                                // Because == binds tighter than &, this reads EnabledOnly &
                                // ((LockedOnly ? 1 : 0) == id). Each branch compares the flag pair
                                // against configured ids to choose the Enabled value. If no branch
                                // matches, Enabled stays unset.
                                if (EnabledOnly & (LockedOnly ? 1 : 0) == Constants.GetResourceId(108072))
                                {
                                    user.Enabled = Constants.GetResourceId(108076) != 0;
                                }
                                else if ((EnabledOnly ? 1 : 0) == Constants.GetResourceId(108080) & LockedOnly)
                                {
                                    user.Enabled = Constants.GetResourceId(108084) != 0;
                                }
                                else if ((EnabledOnly ? 1 : 0) == Constants.GetResourceId(108088) & (LockedOnly ? 1 : 0) == Constants.GetResourceId(108092))
                                {
                                    // Invoke runs UpdateCancelState on the thread that owns the
                                    // checkbox and blocks until it returns, before the Enabled
                                    // filter is set.
                                    Owner.filterOptionsOtherCheckBox.Invoke(new Action(UpdateCancelState));
                                    user.Enabled = Constants.GetResourceId(108096) != 0;
                                }
                            }

                            using (PrincipalSearchResult<Principal> found = new PrincipalSearcher(user).FindAll())
                            {
                                foreach (UserPrincipal userPrincipal in found)
                                {
                                    // Cancellation is checked per result here, so users added
                                    // before the stop remain in ResultItems when the run returns.
                                    if (CancelToken.IsCancellationRequested)
                                    {
                                        try
                                        {
                                            CancelToken.ThrowIfCancellationRequested();
                                        }
                                        catch (OperationCanceledException)
                                        {
                                            return Constants.GetResourceId(108100);
                                        }
                                    }

                                    // Progress shows the display name, or the account name when
                                    // none is set, but the list item always uses the upper-cased
                                    // account name.
                                    Owner.ShowProgress((userPrincipal.DisplayName ?? userPrincipal.SamAccountName).ToUpper(), Constants.GetResourceId(108104));
                                    ListViewItem listViewItem = new ListViewItem(userPrincipal.SamAccountName.ToUpper());
                                    ResultItems.Add(listViewItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The results in this branch are listed by their raw SamAccountName,
                        // without upper-casing, unlike the two branches above.
                        foreach (Principal principal in searcher.FindAll())
                        {
                            if (CancelToken.IsCancellationRequested)
                            {
                                try
                                {
                                    CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(108108);
                                }
                            }

                            string name = principal.SamAccountName;
                            Owner.ShowProgress(name, Constants.GetResourceId(108124));
                            ListViewItem listViewItem = new ListViewItem(name);
                            ResultItems.Add(listViewItem);
                        }
                    }

                    // This line is reached only when the chosen path completes without
                    // cancellation or exception. RefreshResults is handed to Host.RunDetached
                    // rather than called directly.
                    Host.RunDetached(new Action(RefreshResults));
                }
                catch (PrincipalServerDownException)
                {
                    // A server-down failure gets its own result id. Any other exception is
                    // shown in a message box and falls through to the same result as a completed
                    // search, skipping RefreshResults.
                    return Constants.GetResourceId(108128);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }

                return Constants.GetResourceId(108132);
            }
        }
    }
}

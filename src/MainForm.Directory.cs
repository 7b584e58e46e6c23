using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The Active Directory jobs of the main window (LoadData in MainForm.DomainControllersLoad and
    /// the directory workers): the members they call on the window and the starters of the
    /// workers that nothing else creates. Each starter fills its worker from the directory
    /// controls and runs it as LoadData does: the work on a task, its end on the window's thread.
    /// </summary>
    public sealed partial class MainForm
    {
        private ToolStripMenuItem directoryMenuItem;

        // The button that the domain-controller grid enables once it has rows.
        private Button lastButton3;

        // The notice that a directory load is still running; the load's end clears the hint
        // when it still shows this text.
        private void NotifyLoadInProgress()
        {
            HintLabel2.Text = ResourceStrings.GetKey(192616);
        }

        // Shows the name a search has reached in the hint and moves the progress bar on by step;
        // the search calls it from its task, so the work is passed to the window's thread.
        private void ShowProgress(string text, int step)
        {
            if (HintLabel2.InvokeRequired)
            {
                HintLabel2.Invoke(new Action(() => ShowProgress(text, step)));
                return;
            }
            HintLabel2.Text = text;
            progressBar.Increment(step);
        }

        // Empties the principal list before a search adds its results.
        private void ClearResults()
        {
            if (filterListView.InvokeRequired)
            {
                filterListView.Invoke(new Action(ClearResults));
                return;
            }
            filterListView.Items.Clear();
        }

        // Lists the domains that the forest query found (sortedSettings) in the domain box and
        // selects the one at index, when there is one.
        private void RefreshView(int index)
        {
            domainCombo.Items.Clear();
            foreach (string domain in sortedSettings.Keys)
            {
                domainCombo.Items.Add(domain);
            }
            if (index < domainCombo.Items.Count)
            {
                domainCombo.SelectedIndex = index;
            }
        }

        // Domain controllers of the domain named in the domain box.
        private void ListDomainControllers()
        {
            LoadData(domainCombo.Text);
        }

        // Domains and controllers of the forests of the servers that the WMI query returns on the
        // server in the server box (namespace and query from their boxes, as the WMI jobs take them).
        private void ListForestDomains()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            DomainQueryState state = new DomainQueryState();
            state.Owner = this;
            state.MachineName = serverBox.Text;
            state.WmiNamespace = queryBox.Text;
            state.QueryText = queryTextBox.Text;
            sortedSettings = new SortedDictionary<string, string>();
            sortedEnvironment = new SortedDictionary<string, string>();
            state.Completion = new TaskRunner2();
            cancellationSource = new CancellationTokenSource();
            state.ScanTask = Task.Factory.StartNew<int>(state.QueryDomainControllers, cancellationSource.Token);
            state.Completion.ContinueOnSuccess<int>(state.ScanTask, state.ShowMachineName);
        }

        // The sites report of the forest named in the domain box, into the output box.
        private void ReportSites()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            ForestContext context = new ForestContext();
            context.Owner = this;
            StringBuilder report = new StringBuilder();
            context.Output = report;
            context.OutputBox = OutputBox;
            context.Lines = new List<string>();
            context.Forest = ComponentHolder032.Create(ExplorerSlot89.Create((DirectoryContextType)Constants.GetResourceId(108848), domainCombo.Text));
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            context.CountTask = Task.Factory.StartNew<int>(context.BuildReport, cancellationSource.Token);
            new TaskRunner2().ContinueOnSuccess<int>(context.CountTask, context.ExecuteSearch);
        }

        // Searches the principals named in the search field into the principal list: the
        // computers of the machines listed in the options box, the users by the attribute chosen
        // in the options list, or the group of that name.
        private void SearchPrincipals()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            SearchState state = new SearchState();
            state.Owner = this;
            state.SearchText = filterCheck.Text;
            state.AttributeName = filterOptionsDropDown.Text;
            state.EnabledOnly = filterOptionsCheckBox.Checked;
            state.LockedOnly = filterOptionsOtherCheckBox.Checked;
            state.UseDomainContext = filterOptionsRadio.Checked;
            state.UseNameList = filterOptionsFirstRadio.Checked;
            state.NameList = filterOptionsTextBox.Lines.Where(line => line.Trim().Length > 0).ToList();
            state.ResultItems = new List<ListViewItem>();
            state.Host = new ScanSession();
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;
            state.SearchTask = Task.Factory.StartNew<int>(state.RunSearch, state.CancelToken);
            state.Host.ContinueOnSuccess<int>(state.SearchTask, state.ApplySearchResults);
        }

        // The report on the user named in the method field, password expiry included, into the
        // output box.
        private void ReportUser()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            ExpiryChecker checker = new ExpiryChecker();
            checker.owner = this;
            checker.identity = methodField.Text;
            checker.resultBox = OutputBox;
            checker.outputBuilder = new StringBuilder();
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            checker.cancelToken = cancellationSource.Token;
            checker.searchTask = Task.Factory.StartNew<int>(checker.CheckPasswordExpiry, checker.cancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(checker.searchTask, checker.HandleSearchResult);
        }

        // The groups of the user named in the method field, into the result grid.
        private void ListUserGroups()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            LoadPageState state = new LoadPageState();
            state.owner = this;
            state.userName = methodField.Text;
            state.seenGroups = new SortedDictionary<string, string>();
            state.dataTable = new DataTable();
            state.dataTable.Columns.Add(ResourceStrings.GetKey(6583), typeof(string));
            state.dataTable.Columns.Add(ResourceStrings.GetKey(134909), typeof(string));
            state.dataTable.Columns.Add(ResourceStrings.GetKey(160201), typeof(string));
            state.dataTable.Columns.Add(ResourceStrings.GetKey(160210), typeof(SecurityIdentifier));
            state.dataTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            state.grid = resultGrid;
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            state.cancelToken = cancellationSource.Token;
            state.loadTask = Task.Factory.StartNew<int>(state.LoadGroupMembers, state.cancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(state.loadTask, () =>
            {
                cancellationSource = null;
                state.rowCount = state.dataTable.Rows.Count;
                state.grid.DataSource = state.dataTable;
                statusLabel3.Text = ExecutionTimer.BuildTimingMessage(state.rowCount);
            });
        }
    }
}

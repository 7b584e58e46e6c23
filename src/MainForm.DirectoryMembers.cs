using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The Active Directory jobs of the members, logon, account and DNS items
    /// (MainForm.GroupMembersList, .ScheduledObjectsGrid, .GroupMembersAsText, .TrueLastLogonReport,
    /// .ForestDomainControllers, .ComputerAccountSearch, .ComputerAccountResult, .SitesReport,
    /// .GroupMembersQuery, .GroupMembersGrid, .DomainGroupsGrid, .StaleAccountsReport,
    /// MainForm.GridLoadContext3.cs): the members they call on the window and the starters of the
    /// workers that nothing else creates. Each starter fills its worker from the window's controls and
    /// runs it as the directory starters do: the work on a task, its end on the window's thread.
    /// </summary>
    public sealed partial class MainForm
    {
        // The members of the group chosen in the group picker, into the result grid.
        private void RefreshGroupMembers(object sender, EventArgs e)
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            LoadResultState state = new LoadResultState();
            state.Owner = this;
            state.GroupName = FilterBox.Text;
            state.SeenMembers = new SortedDictionary<string, string>();
            state.UserTable = new DataTable();
            state.UserTable.Columns.Add(ResourceStrings.GetKey(6583), typeof(string));
            state.UserTable.Columns.Add(ResourceStrings.GetKey(134909), typeof(string));
            state.UserTable.Columns.Add(ResourceStrings.GetKey(160201), typeof(string));
            state.UserTable.Columns.Add(ResourceStrings.GetKey(160793), typeof(string));
            state.UserTable.Columns.Add(ResourceStrings.GetKey(160210), typeof(SecurityIdentifier));
            state.UserTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            state.Grid = resultGrid;
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = Task.Factory.StartNew<int>(state.LoadGroupMembers, state.CancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(state.LoadTask, state.OnLoadCompleted);
        }

        // The Groups radio: the group picker takes a typed group name, so its scope entries go.
        private void InitializeSearchControls()
        {
            FilterBox.Items.Clear();
            FilterBox.Text = "";
        }

        // The members of the group in the result grid's group row, as text in the members box;
        // the export button is held until they are listed.
        private void ListGroupMembersAsText()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            MemberLoader loader = new MemberLoader();
            loader.Owner = this;
            loader.Lines = new List<string>();
            loader.Buffer = new StringBuilder();
            loader.Output = outputBox2;
            loader.PendingState = exportButton2;
            cancellationSource = new CancellationTokenSource();
            loader.CancelToken = cancellationSource.Token;
            loader.LoadTask = Task.Factory.StartNew<int>(loader.QueryMembers, loader.CancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(loader.LoadTask, loader.RefreshView);
        }

        // The groups of the domain, each with its principal, into the result grid.
        private void ListDomainGroups()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            LoadState3 state = new LoadState3();
            state.Form = this;
            state.Table = new DataTable();
            state.Table.Columns.Add(ResourceStrings.GetKey(6583), typeof(string));
            state.Table.Columns.Add(ResourceStrings.GetKey(134909), typeof(string));
            state.Table.Columns.Add(ResourceStrings.GetKey(160921), typeof(SecurityIdentifier));
            state.Table.Columns.Add(ResourceStrings.GetKey(141313), typeof(Principal));
            state.Table.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            state.Grid = resultGrid;
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;
            state.CountTask = Task.Factory.StartNew<int>(state.LoadUsers, state.CancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(state.CountTask, state.BindResults);
        }

        // The enabled users of the domain into the result grid.
        private void ListDomainUsers()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            GridLoadContext3 context = new GridLoadContext3();
            context.Form = this;
            context.Table = new DataTable();
            context.Table.Columns.Add(ResourceStrings.GetKey(6583), typeof(string));
            context.Table.Columns.Add(ResourceStrings.GetKey(134909), typeof(string));
            context.Table.Columns.Add(ResourceStrings.GetKey(160793), typeof(string));
            context.Table.Columns.Add(ResourceStrings.GetKey(160210), typeof(SecurityIdentifier));
            context.Grid = resultGrid;
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            context.Token = cancellationSource.Token;
            context.Task = Task.Factory.StartNew<int>(context.LoadUsers, context.Token);
            new TaskRunner2().ContinueOnSuccess<int>(context.Task, context.PopulateGrid);
        }

        // The latest logon of the user named in the method field across all directory servers,
        // into the output box.
        private void ReportLastLogon()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            LogContext context = new LogContext();
            context.Owner = this;
            context.SearchAccount = methodField.Text;
            context.ReportBuilder = new StringBuilder();
            context.OutputBox = OutputBox;
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            context.CancelToken = cancellationSource.Token;
            context.ScanTask = Task.Factory.StartNew<int>(context.BuildReport, context.CancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(context.ScanTask, context.ApplyResults);
        }

        // The accounts of the current user's domain that have not logged on since the domain's
        // threshold, into the output box.
        private void ReportStaleAccounts()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            ReportState state = new ReportState();
            state.Owner = this;
            state.Identity = Environment.UserName;
            state.ReferenceTime = DateTime.Now;
            StringBuilder report = new StringBuilder();
            state.Output = report;
            state.OutputBox = OutputBox;
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;
            state.RunTask = Task.Factory.StartNew<int>(state.FindStaleAccounts, state.CancelToken);
            new TaskRunner2().ContinueOnSuccess<int>(state.RunTask, state.UpdateUiState);
        }

        // The computer account named in the search field, looked up in each domain of the domain
        // box (the domains the forest query listed, or the one typed), into the output box.
        private void FindComputerAccount()
        {
            if (cancellationSource != null)
            {
                NotifyLoadInProgress();
                return;
            }
            RunContext context = new RunContext();
            context.Owner = this;
            context.Target = filterCheck.Text;
            context.Lines = domainCombo.Items.Count > 0 ? domainCombo.Items.Cast<object>().Select(item => item.ToString()).ToList() : new List<string> { domainCombo.Text };
            context.Transcript = new StringBuilder();
            context.OutputBox = OutputBox;
            context.Completion = new TaskRunner2();
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            context.CancelToken = cancellationSource.Token;
            context.RunTask = Task.Factory.StartNew<int>(context.CollectComputerDetails, context.CancelToken);
            context.Completion.ContinueOnSuccess<int>(context.RunTask, context.ContinueAfterTask);
        }

        private sealed partial class RunContext
        {
            // Runs on the window's thread after each domain that does not hold the account; the
            // search gives it nothing to show.
            private void OnSearchFinished()
            {
            }
        }
    }
}

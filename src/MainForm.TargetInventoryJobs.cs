using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    // The starters of the target-computer inventory workers that nothing else creates. Each one
    // runs as the window's own loads do (LoadGrid): one load at a time under the window's
    // cancellation source, the worker on a task, its completion step on the window's thread.
    public sealed partial class MainForm
    {
        // The main-menu item that holds the sessions, network, connections, health check,
        // inventory and console tool jobs.
        private System.Windows.Forms.ToolStripMenuItem targetInventoryMenuItem;

        // The worker task that the last of these starters started, and its completion step (only
        // the tests read them).
        private Task<int> inventoryTask;
        private Task inventoryDone;

        // Takes the window's cancellation source for a new load; false (with the running notice)
        // while another load holds it.
        private bool BeginInventoryLoad()
        {
            if (cancellationSource != null)
            {
                ShowInfoLabel20();
                return false;
            }
            ExecutionTimer.RestartTimer();
            cancellationSource = new CancellationTokenSource();
            return true;
        }

        private Task<int> StartInventoryWorker(Func<int> body, Action done)
        {
            inventoryTask = Task.Factory.StartNew(body, cancellationSource.Token);
            inventoryDone = new TaskRunner2().ContinueOnSuccess(inventoryTask, done);
            return inventoryTask;
        }

        /// <summary>Logon sessions of the target computer, with their users, as a text report.</summary>
        private void StartSessionsReport()
        {
            GridSearchState state = new GridSearchState();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.LineBuffer = new StringBuilder();
            state.ItemNames = new List<string>();
            state.OutputBox = OutputBox;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.BuildReport, state.WriteOutput);
        }

        /// <summary>The logon sessions' table of the target computer, in the result grid.</summary>
        private void StartSessionsGrid()
        {
            CountSearchState state = new CountSearchState();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.ResultTable = new DataTable();
            state.Grid = resultsGrid;
            state.Cancellation = cancellationSource.Token;
            state.CountTask = StartInventoryWorker(state.LoadRows, () => CompleteGridLoad(state.ResultTable, state.Grid));
        }

        /// <summary>The network adapters and their IP configuration, as a text report.</summary>
        private void StartNetworkReport()
        {
            PageLoadContext state = new PageLoadContext();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Log = new StringBuilder();
            state.Title = "";
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.BuildReport, state.Execute);
        }

        /// <summary>The computer's TCP connections with their processes, in the result grid.</summary>
        private void StartConnectionsGrid()
        {
            LoadContinuation state = new LoadContinuation();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Table = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.LoadRows, () => CompleteGridLoad(state.Table, state.Grid));
        }

        /// <summary>The performance-counter health check of the target computer, in the result grid.</summary>
        private void StartHealthCheck()
        {
            LoadContext16 state = new LoadContext16();
            state.Owner = this;
            state.SearchText = AppSettings.CurrentLabel;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.ResultTable = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.LoadRows, () => CompleteGridLoad(state.ResultTable, state.Grid));
        }

        private void StartInventoryGrid8()
        {
            LoadContext8 state = new LoadContext8();
            state.owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.resultTable = new DataTable();
            state.gridView = resultsGrid;
            state.cancelToken = cancellationSource.Token;
            state.loadTask = StartInventoryWorker(state.LoadRows, state.ConfigureGrid);
        }

        private void StartInventoryGrid2()
        {
            LoadContext2 state = new LoadContext2();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Results = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.FetchRows, state.ConfigureGrid);
        }

        private void StartInventoryGrid6()
        {
            LoadState6 state = new LoadState6();
            state.Owner = this;
            state.FilterText = AppSettings.CurrentLabel;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Table = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.CountTask = StartInventoryWorker(state.LoadRows, state.OnLoadCompleted);
        }

        private void StartInventoryQuery()
        {
            QueryState state = new QueryState();
            state.Owner = this;
            state.ConnectionScope = AppSettings.CurrentLabel;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Table = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.PopulateRows, () => CompleteGridLoad(state.Table, state.Grid));
        }

        private void StartInventoryCollect()
        {
            FormLoadHelper state = new FormLoadHelper();
            state.Host = AppSettings.CurrentLabel;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Table = new DataTable();
            state.Cancellation = cancellationSource.Token;
            StartInventoryWorker(state.CollectInventory, () => CompleteGridLoad(state.Table, resultsGrid));
        }

        private void StartInventoryRefresh()
        {
            RefreshContext state = new RefreshContext();
            state.Owner = this;
            state.Host = AppSettings.CurrentLabel;
            state.ServerName = state.Host;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Report = new StringBuilder();
            state.OutputBox = OutputBox;
            state.CancelToken = cancellationSource.Token;
            state.Task = StartInventoryWorker(state.RunQuery, state.ApplyResult);
        }

        private void StartInventoryFill()
        {
            LoadState5 state = new LoadState5();
            state.Owner = this;
            state.Host = AppSettings.CurrentLabel;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.Results = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.FillTable, () => CompleteGridLoad(state.Results, state.Grid));
        }

        private void StartInventoryGrid13()
        {
            LoadContext13 state = new LoadContext13();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.ResultTable = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.LoadRows, () => CompleteGridLoad(state.ResultTable, state.Grid));
        }

        private void StartInventoryRows()
        {
            ExportScope2 state = new ExportScope2();
            state.Owner = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.PageTable = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.LoadWmiRows, () => CompleteGridLoad(state.PageTable, state.Grid));
        }

        private void StartInventoryScan()
        {
            ExportScope state = new ExportScope();
            state.HostForm = this;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.ResultTable = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.ScanInventory, () => CompleteGridLoad(state.ResultTable, state.Grid));
        }

        private void StartInventoryClick()
        {
            ClickContext state = new ClickContext();
            state.Owner = this;
            state.ComputerName = AppSettings.CurrentLabel;
            if (!BeginInventoryLoad())
            {
                return;
            }
            state.ResultTable = new DataTable();
            state.Grid = resultsGrid;
            state.CancelToken = cancellationSource.Token;
            state.LoadTask = StartInventoryWorker(state.LoadRows, state.ConfigureGrid);
        }
    }
}

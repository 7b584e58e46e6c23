using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The last search for pending updates.
        private InitContext updateSearch;

        /// <summary>
        /// Searches for the updates that this computer is missing: SearchUpdates runs in the
        /// background and ApplyResults binds what it found to the result grid, however the search
        /// ends.
        /// </summary>
        private void SearchPendingUpdates()
        {
            InitContext search = new InitContext();
            search.Owner = this;
            search.UpdateGrid = this.resultsGrid;
            search.UpdateGrid.Columns.Clear();
            search.UpdateTable = new DataTable();
            search.UpdateTable.Columns.Add(ResourceStrings.GetKey(6583), typeof(string));
            search.UpdateTable.Columns.Add(ResourceStrings.GetKey(68837), typeof(string));
            search.UpdateTable.Columns.Add(ResourceStrings.GetKey(68850), typeof(string));
            search.UpdateTable.Columns.Add(ResourceStrings.GetKey(68869), typeof(string));
            search.UpdateTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            if (this.pauseEvent == null)
            {
                this.pauseEvent = new ManualResetEvent(true);
            }
            ExecutionTimer.RestartTimer();
            this.cancellationSource = new CancellationTokenSource();
            search.CancelToken = this.cancellationSource.Token;
            search.Dispatcher = new TaskRunner2();
            this.updateSearch = search;
            search.ResultTask = Task.Factory.StartNew<int>(new Func<int>(search.SearchUpdates), search.CancelToken);
            search.ResultTask.ContinueWith(done => search.ApplyResults(), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private sealed partial class GridLoadContext
        {
            public MainForm Owner;
            public Task<int> LoadTask;
            public DataTable Table;
            public DataGridView Grid;
            public int PageIndex;
        }
    }
}

/*
 * Searches for updates through the Windows Update COM agent and adds one row per update to a
 * DataTable. It then binds that table to a grid and resets the owning form's controls.
 * SearchUpdates fills UpdateTable and raises RowIndex and UpdateCount. After each row it queues
 * ReportUpdateCount on the dispatcher to refresh a count label. ApplyResults reads
 * ResultTask.Status, so it is meant to run after the search task ends. LoadContext2 declares
 * public fields for a similar load: text values, counters, a result table, a grid, a token, a task
 * and the owning form.
 */
using System;
using System.Threading.Tasks;
using WUApiLib;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class InitContext
        {
            /// <summary>
            /// Returns one looked-up code when cancellation is seen between updates, and another
            /// one otherwise. The COM and management exception handlers fall through to that same
            /// final return, so the return value alone does not separate a failed search from a
            /// finished one.
            /// </summary>
            internal int SearchUpdates()
            {
                try
                {
                    // The session is built from a CLSID string by resolving the registered COM
                    // type and activating it, rather than by constructing the interop class
                    // directly.
                    WUApiLib.UpdateSession session = (WUApiLib.UpdateSession)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid(ResourceStrings.GetKey(399052))));
                    WUApiLib.IUpdateSearcher searcher = session.CreateUpdateSearcher();
                    // Online picks between a search against the update service and one using only
                    // the agent's local data. Any nonzero looked-up value turns it on.
                    searcher.Online = Constants.GetResourceId(96324) != 0;
                    // Search blocks until the agent answers. Cancellation is only checked between
                    // returned updates, so it cannot interrupt this call.
                    WUApiLib.ISearchResult searchResult = searcher.Search(ResourceStrings.GetKey(399125));
                    foreach (WUApiLib.IUpdate update in searchResult.Updates)
                    {
                        // The return value of WaitOne is ignored. While the pause event is unset,
                        // each update waits at most the looked-up timeout and then goes on anyway.
                        this.Owner.pauseEvent.WaitOne(Constants.GetWaitTime(96328));
                        if (this.CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                // Throwing and catching at once turns a requested cancel into the
                                // cancel return code without the exception escaping. Rows added
                                // before the cancel stay in UpdateTable.
                                this.CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (System.OperationCanceledException)
                            {
                                return Constants.GetResourceId(96336);
                            }
                        }

                        System.Data.DataRow row = this.UpdateTable.NewRow();
                        // RowIndex is raised before it is formatted, so the first row shows the
                        // raised value. RowIndex is not reset here, so numbering carries on if
                        // this runs again on the same context.
                        row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (object)(this.RowIndex += Constants.GetResourceId(96340)));
                        row[ResourceStrings.GetKey(68837)] = update.Title;
                        row[ResourceStrings.GetKey(68850)] = update.Identity.UpdateID;
                        decimal maxDownloadSize = update.MaxDownloadSize;
                        // MaxDownloadSize is narrowed to float only to build the display string
                        // for the size column.
                        row[ResourceStrings.GetKey(68869)] = LicenseManager.FormatByteSize((float)maxDownloadSize);
                        row[ResourceStrings.GetKey(10934)] = update.Description;
                        this.UpdateTable.Rows.Add(row);
                        this.UpdateCount += Constants.GetResourceId(96344);
                        // Each row queues one report. A report reads UpdateCount when it runs, not
                        // when it was queued, so it may show a later count.
                        this.Dispatcher.RunDetached(this.ReportUpdateCount);
                    }
                }

                catch (System.Runtime.InteropServices.COMException comException)
                {
                    // The message is shown on the calling thread and the method then returns its
                    // normal completion code.
                    System.Windows.Forms.MessageBox.Show(comException.Message);
                }

                catch (System.Management.ManagementException managementException)
                {
                    System.Windows.Forms.MessageBox.Show(managementException.Message);
                }

                return Constants.GetResourceId(96348);
            }

            /// <summary>
            /// Always resets the busy state, hides or shows the progress bar and pager, and ends by
            /// setting the load button, page-size box and status text. Rebinding happens only when
            /// ResultTask's status differs from a looked-up value. Styling and sorting happen only
            /// when the grid holds more rows than a looked-up threshold.
            /// </summary>
            internal void ApplyResults()
            {
                this.Owner.cancellationSource = LoadPhases.Idle;
                this.Owner.progressBar.Value = Constants.GetResourceId(96352);
                this.Owner.progressBar.Visible = Constants.GetResourceId(96356) != 0;
                this.Owner.Pager.isVisible = Constants.GetResourceId(96360) != 0;
                this.Owner.Pager.Enabled = Constants.GetResourceId(96364) != 0;
                if (this.ResultTask.Status == (System.Threading.Tasks.TaskStatus)Constants.GetResourceId(96368))
                {
                    this.Owner.loadButton.Enabled = Constants.GetResourceId(96372) != 0;
                    this.Owner.browseButton2.Enabled = Constants.GetResourceId(96376) != 0;
                }
                if (this.ResultTask.Status != (System.Threading.Tasks.TaskStatus)Constants.GetResourceId(96380))
                {
                    // A new BindingSource is shared by the grid and the navigator, so both follow
                    // the same current row over UpdateTable.
                    this.Owner.Bindings = new System.Windows.Forms.BindingSource();
                    this.Owner.Bindings.DataSource = this.UpdateTable;
                    this.UpdateGrid.DataSource = this.Owner.Bindings;
                    this.Owner.navigator.BindingSource = this.Owner.Bindings;
                    // UpdateCount is replaced with the grid's row count, so the status message
                    // reflects what the grid shows rather than the running total from
                    // SearchUpdates.
                    this.UpdateCount = this.UpdateGrid.Rows.Count;
                    this.Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(this.UpdateCount);
                    if (this.UpdateCount > Constants.GetResourceId(96384))
                    {
                        this.UpdateGrid.Enabled = Constants.GetResourceId(96388) != 0;
                        this.UpdateGrid.RowTemplate.Height = Constants.GetResourceId(96392);
                        this.Owner.topPanel.Enabled = Constants.GetResourceId(96396) != 0;
                        this.Owner.bottomPanel2.Enabled = Constants.GetResourceId(96400) != 0;
                        this.Owner.bottomPanel.Enabled = Constants.GetResourceId(96404) != 0;
                        this.Owner.rightPanel2.Enabled = Constants.GetResourceId(96408) != 0;
                        // The first header to colour depends on whether the header text of a
                        // looked-up column matches a resource string. The loop then steps by a
                        // looked-up stride.
                        int firstColumn = this.UpdateGrid.Columns[Constants.GetResourceId(96412)].HeaderText.Trim() == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(96420) : Constants.GetResourceId(96416);
                        for (int columnCount = this.UpdateGrid.ColumnCount, index = firstColumn; index < columnCount; index += Constants.GetResourceId(96424))
                        {
                            this.UpdateGrid.Columns[index].HeaderCell.Style.BackColor = SelfHolder392.Get();
                        }
                        // A default sort on the update ID column is applied only when the grid has
                        // no sorted column, so an existing sort is kept.
                        bool isSorted = (this.UpdateGrid.SortedColumn != null ? Constants.GetResourceId(96432) : Constants.GetResourceId(96428)) != 0;
                        if (!isSorted)
                        {
                            this.UpdateGrid.Sort(this.UpdateGrid.Columns[ResourceStrings.GetKey(68850)], (System.ComponentModel.ListSortDirection)Constants.GetResourceId(96436));
                        }
                        if (this.UpdateGrid.SortedColumn != null)
                        {
                            // Gives the sorted column's header its own colour, overriding the
                            // colour set in the loop above.
                            this.UpdateGrid.SortedColumn.HeaderCell.Style.BackColor = AscendingSortProvider.Get();
                        }
                        this.UpdateGrid.Enabled = Constants.GetResourceId(96440) != 0;
                        this.Owner.SortColumn = ResourceStrings.GetKey(68837);
                        this.UpdateGrid.Columns[ResourceStrings.GetKey(6583)].Visible = Constants.GetResourceId(96444) != 0;
                        this.UpdateGrid.Columns[Constants.GetResourceId(96448)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96452);
                        this.UpdateGrid.Columns[Constants.GetResourceId(96456)].SortMode = (System.Windows.Forms.DataGridViewColumnSortMode)Constants.GetResourceId(96460);
                        this.UpdateGrid.Columns[Constants.GetResourceId(96464)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96468);
                        // Selects a cell at a position built from two looked-up values.
                        this.Owner.SelectGridCell(this.UpdateGrid, SharedInstanceHolder087.Create(Constants.GetResourceId(96472), Constants.GetResourceId(96476)));
                        this.Owner.browseButton2.Enabled = Constants.GetResourceId(96480) != 0;
                    }
                }
                this.Owner.loadButton.Enabled = Constants.GetResourceId(96484) != 0;
                this.Owner.pageSizeBox.Enabled = Constants.GetResourceId(96488) != 0;
                this.Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }

            /// <summary>
            /// Runs through the dispatcher from SearchUpdates and formats the current UpdateCount
            /// into the count label.
            /// </summary>
            internal void ReportUpdateCount()
            {
                this.Owner.countLabel2.ForeColor = ColorFactory.Get();
                this.Owner.countLabel2.Text = string.Format(ResourceStrings.GetKey(399226), (object)this.UpdateCount);
            }
        }

        private sealed partial class LoadContext2
        {
            public string ItemName;

            public string Category;

            public string Description;

            public int ItemsAdded;

            public int RowCount;

            public System.Data.DataTable Results;

            public System.Windows.Forms.DataGridView Grid;

            /// <summary>
            /// CancellationToken is a struct. Copies observe the same source, so cancelling that
            /// source is seen through this field.
            /// </summary>
            public System.Threading.CancellationToken CancelToken;

            /// <summary>
            /// Task&lt;int&gt; matches the int codes that load methods like SearchUpdates return.
            /// </summary>
            public System.Threading.Tasks.Task<int> LoadTask;

            public MainForm Owner;
        }
    }
}

/*
 * Queries WMI for a set of management objects, copies selected properties of each one into a
 * DataTable, then binds that table to a grid and sets up its layout, sorting and the owner form's
 * controls. LoadContext8 carries the state its two methods share: LoadRows fills resultTable and
 * returns an int code, and ConfigureGrid reads that code through loadTask.Result before touching
 * any control. ConfigureGrid therefore needs loadTask, resultTable, gridView and owner assigned
 * beforehand. BuildStateMachine declares only fields in this file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Runtime.Caching;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Holds the state of one load, so LoadRows and ConfigureGrid must be called on the same
        /// instance.
        /// </summary>
        private sealed class LoadContext8
        {
            /// <summary>
            /// LoadRows sets this to the WMI result count, and ConfigureGrid later replaces it with
            /// the grid's row count.
            /// </summary>
            public int rowCount;
            /// <summary>
            /// Running counter that LoadRows adds to once per row; it is never reset here, so a
            /// second LoadRows call continues from the previous total.
            /// </summary>
            public int accumulatedTotal;
            public DataTable resultTable;
            public DataGridView gridView;
            public CancellationToken cancelToken;
            /// <summary>
            /// ConfigureGrid reads Result, which blocks until the task finishes and rethrows any
            /// failure wrapped in an AggregateException.
            /// </summary>
            public Task<int> loadTask;
            public MainForm owner;

            /// <summary>
            /// Returns one resource-defined code when cancelled and another after the query ends,
            /// including when a ManagementException stops it part way. Rows added before a stop
            /// stay in resultTable.
            /// </summary>
            public int LoadRows()
            {
                try
                {
                    ManagementObjectCollection items = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(870), ResourceStrings.GetKey(376729));
                    rowCount = items.Count;
                    foreach (ManagementObject item in items)
                    {
                        // Cancellation is checked once per item, so the item being copied is
                        // finished first.
                        if (cancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                // The throw is caught at once, so cancellation leaves this method
                                // as a return code rather than as an exception.
                                cancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(90920);
                            }
                        }

                        DataRow row = resultTable.NewRow();
                        // The compound assignment adds before formatting, so each row shows the
                        // total after its own step; with the total starting at zero, the first row
                        // shows the step itself.
                        row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), accumulatedTotal += Constants.GetResourceId(90924));
                        // Only this property gets a fallback text when WMI returns null; the
                        // following properties are copied as they come.
                        row[ResourceStrings.GetKey(38315)] = item[ResourceStrings.GetKey(38315)] == null ? ResourceStrings.GetKey(376814) : item[ResourceStrings.GetKey(38315)];
                        row[ResourceStrings.GetKey(39019)] = item[ResourceStrings.GetKey(39019)];
                        row[ResourceStrings.GetKey(39500)] = item[ResourceStrings.GetKey(39500)];
                        row[ResourceStrings.GetKey(39539)] = item[ResourceStrings.GetKey(39539)];
                        row[ResourceStrings.GetKey(39570)] = item[ResourceStrings.GetKey(39570)];
                        row[ResourceStrings.GetKey(39621)] = item[ResourceStrings.GetKey(39621)];
                        row[ResourceStrings.GetKey(39646)] = item[ResourceStrings.GetKey(39646)];
                        row[ResourceStrings.GetKey(39679)] = item[ResourceStrings.GetKey(39679)];
                        row[ResourceStrings.GetKey(39698)] = item[ResourceStrings.GetKey(39698)];
                        row[ResourceStrings.GetKey(39733)] = item[ResourceStrings.GetKey(39733)];
                        row[ResourceStrings.GetKey(39752)] = item[ResourceStrings.GetKey(39752)];
                        resultTable.Rows.Add(row);
                    }
                }
                catch (ManagementException) { }
                return Constants.GetResourceId(90928);
            }

            /// <summary>
            /// Must run after loadTask has completed, or at least be allowed to block on it.
            /// </summary>
            public void ConfigureGrid()
            {
                owner.cancellationSource = Holder44.TokenSource;
                owner.progressBar.Value = Constants.GetResourceId(90932);
                owner.progressBar.Visible = Constants.GetResourceId(90936) != 0;
                owner.Pager.isVisible = Constants.GetResourceId(90940) != 0;
                owner.Pager.Enabled = Constants.GetResourceId(90944) != 0;
                // A matching code changes only the two buttons' visibility; binding below depends
                // on the separate check that follows.
                if (loadTask.Result == Constants.GetResourceId(90948))
                {
                    owner.loadButton.Visible = Constants.GetResourceId(90952) != 0;
                    owner.browseButton2.Visible = Constants.GetResourceId(90956) != 0;
                }
                // Any other code binds the table, even one holding no rows.
                if (loadTask.Result != Constants.GetResourceId(90960))
                {
                    owner.Bindings = new BindingSource();
                    owner.Bindings.DataSource = resultTable;
                    gridView.DataSource = owner.Bindings;
                    owner.navigator.BindingSource = owner.Bindings;
                    // Counts what the grid shows, not what WMI reported.
                    rowCount = gridView.RowCount;
                    owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(rowCount);
                    // Layout, sorting and panel states are applied only when the grid holds more
                    // rows than the resource-defined threshold.
                    if (rowCount > Constants.GetResourceId(90964))
                    {
                        gridView.Enabled = Constants.GetResourceId(90968) != 0;
                        gridView.RowTemplate.Height = Constants.GetResourceId(90972);
                        owner.topPanel.Enabled = Constants.GetResourceId(90976) != 0;
                        owner.bottomPanel2.Enabled = Constants.GetResourceId(90980) != 0;
                        owner.bottomPanel.Enabled = Constants.GetResourceId(90984) != 0;
                        owner.rightPanel2.Enabled = Constants.GetResourceId(90988) != 0;
                        owner.SaveButton.Enabled = Constants.GetResourceId(90992) != 0;
                        owner.SortColumn = ResourceStrings.GetKey(38315);
                        // The first column's value type name decides where header recolouring
                        // starts.
                        int firstColumn = gridView.Columns[Constants.GetResourceId(90996)].ValueType.Name == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(91004) : Constants.GetResourceId(91000);
                        int columnCount = gridView.ColumnCount;
                        for (int columnIndex = firstColumn; columnIndex < columnCount; columnIndex += Constants.GetResourceId(91008))
                        {
                            gridView.Columns[columnIndex].HeaderCell.Style.BackColor = SystemColors.Control;
                        }
                        // A default sort is applied only when no column is sorted yet, so an
                        // existing sort survives a reload.
                        if (gridView.SortedColumn == null)
                        {
                            gridView.Sort(gridView.Columns[owner.SortColumn], (System.ComponentModel.ListSortDirection)Constants.GetResourceId(91020));
                        }
                        // Checked again because the grid may still have no sorted column after the
                        // call above.
                        if (gridView.SortedColumn != null)
                        {
                            gridView.SortedColumn.HeaderCell.Style.BackColor = SystemColors.ControlLight;
                        }
                        gridView.Columns[ResourceStrings.GetKey(6583)].Visible = Constants.GetResourceId(91024) != 0;
                        gridView.Columns[ResourceStrings.GetKey(38315)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(91028);
                        gridView.Columns[ResourceStrings.GetKey(39019)].HeaderText = ResourceStrings.GetKey(376829);
                        gridView.Columns[ResourceStrings.GetKey(39019)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(91032);
                    }
                    owner.loadButton.Visible = Constants.GetResourceId(91036) != 0;
                    owner.browseButton2.Visible = Constants.GetResourceId(91040) != 0;
                }
                // Runs for every result code, including the one that skips binding.
                owner.pageSizeBox.Visible = Constants.GetResourceId(91044) != 0;
                owner.SetStatusText(ResourceStrings.GetKey(29012), Color.Black);
            }
        }

        private sealed partial class BuildStateMachine
        {
            /// <summary>
            /// These values live on the object rather than in locals, so they stay available
            /// between calls on the same instance.
            /// </summary>
            public string[] Headers;
            public int CollectionCount;
            public int Index;
            public StringBuilder Output;
            public CancellationToken CancelToken;
            public Task<int> PendingTask;
            public MainForm Owner;
        }
    }
}

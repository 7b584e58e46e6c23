/*
 * Loads rows from a WMI query into a DataTable and then binds that table to a grid.
 * LoadContext2.FetchRows calls LicenseManager.QueryWmi with the current label, Category and
 * Description, turns each returned object into a row of Results, and checks CancelToken before and
 * after each row. LoadContext2.ConfigureGrid reads LoadTask.Result, resets the owner's progress
 * and pager controls, binds Results through a new BindingSource, and formats, sorts and sizes the
 * columns. OpenContext holds the same kind of per-load state (token, task, owner, counters) as
 * public fields.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Management;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.DirectoryServices.AccountManagement;
    using System.Threading;
    using System.Windows.Forms;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class LoadContext2
        {
            public int FetchRows()
            {
                System.Management.ManagementObjectCollection results;
                System.Management.ManagementObject item;
                System.Data.DataRow row;
                try
                {
                    results = LicenseManager.QueryWmi(AppSettings.CurrentLabel, this.Category, this.Description);
                    // Enumerating by hand with Dispose in the finally block frees the enumerator
                    // even when a cancellation return leaves the loop early, as a foreach would.
                    System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = results.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            item = (System.Management.ManagementObject)enumerator.Current;
                            // This check runs before NewRow, so a cancellation seen here returns
                            // without adding a row for the current item.
                            if (this.CancelToken.IsCancellationRequested)
                            {
                                try
                                {
                                    this.CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (System.OperationCanceledException)
                                {
                                    return Constants.GetResourceId(96492);
                                }
                            }
                            
                            row = this.Results.NewRow();
                            // The assignment expression yields the updated ItemsAdded, so the
                            // counter is raised and its new value is formatted into the first
                            // column in one step.
                            row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), this.ItemsAdded = this.ItemsAdded + Constants.GetResourceId(96496));
                            row[ResourceStrings.GetKey(69054)] = item[ResourceStrings.GetKey(69054)];
                            row[ResourceStrings.GetKey(10934)] = item[ResourceStrings.GetKey(10934)];
                            // The raw value is kept in ItemName before parsing, so it stays
                            // available even when the date column is left empty. A null property
                            // becomes an empty string, which fails the parse below.
                            this.ItemName = System.Convert.ToString(item[ResourceStrings.GetKey(69071)]);
                            try
                            {
                                // A value that does not match the exact format throws, and the
                                // empty catch leaves this column unset in the row, so bad dates do
                                // not stop the load.
                                row[ResourceStrings.GetKey(69071)] = System.DateTime.ParseExact(this.ItemName, ResourceStrings.GetKey(399273), CultureInfo.InvariantCulture);
                            }
                            catch (System.Exception)
                            {
                            }
                            
                            row[ResourceStrings.GetKey(69094)] = item[ResourceStrings.GetKey(69094)];
                            row[ResourceStrings.GetKey(38315)] = item[ResourceStrings.GetKey(38315)];
                            // The row is added before the second cancellation check, so a cancel
                            // seen below still keeps the current item in Results.
                            this.Results.Rows.Add(row);
                            if (this.CancelToken.IsCancellationRequested)
                            {
                                try
                                {
                                    this.CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (System.OperationCanceledException)
                                {
                                    // This return is separate from the one above, which lets the
                                    // caller tell whether the last item was added.
                                    return Constants.GetResourceId(96500);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                }
                catch (System.Management.ManagementException)
                {
                }
                
                return Constants.GetResourceId(96504);
            }
            
            public void ConfigureGrid()
            {
                // Resetting the owner's phase comes first, before any control is changed, so the
                // form no longer treats the load as running.
                this.Owner.cancellationSource = LoadPhases.Idle;
                this.Owner.progressBar.Value = Constants.GetResourceId(96508);
                this.Owner.progressBar.Visible = Constants.GetResourceId(96512) != 0;
                this.Owner.Pager.isVisible = Constants.GetResourceId(96516) != 0;
                this.Owner.Pager.Enabled = Constants.GetResourceId(96520) != 0;
                // Reading Result blocks until LoadTask has finished if it has not yet.
                if (this.LoadTask.Result == Constants.GetResourceId(96524))
                {
                    this.Owner.loadButton.Enabled = Constants.GetResourceId(96528) != 0;
                    this.Owner.browseButton2.Enabled = Constants.GetResourceId(96532) != 0;
                }
                
                // Binding happens only when the task's result differs from this code, so for that
                // result the grid keeps whatever source it had before.
                if (this.LoadTask.Result != Constants.GetResourceId(96536))
                {
                    // A fresh BindingSource over Results is shared by the grid and the navigator,
                    // so paging and row selection stay in step.
                    this.Owner.Bindings = new BindingSource();
                    this.Owner.Bindings.DataSource = this.Results;
                    this.Grid.DataSource = this.Owner.Bindings;
                    this.Owner.navigator.BindingSource = this.Owner.Bindings;
                    // RowCount is taken from the grid after binding, so it counts what the grid
                    // shows, not Results.Rows directly.
                    this.RowCount = this.Grid.RowCount;
                    this.Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(this.RowCount);
                    if (this.RowCount > Constants.GetResourceId(96540))
                    {
                        this.Grid.Enabled = Constants.GetResourceId(96544) != 0;
                        this.Grid.RowTemplate.Height = Constants.GetResourceId(96548);
                        this.Owner.topPanel.Enabled = Constants.GetResourceId(96552) != 0;
                        this.Owner.bottomPanel2.Enabled = Constants.GetResourceId(96556) != 0;
                        this.Owner.bottomPanel.Enabled = Constants.GetResourceId(96560) != 0;
                        this.Owner.rightPanel2.Enabled = Constants.GetResourceId(96564) != 0;
                        this.Owner.SortColumn = ResourceStrings.GetKey(69054);
                        // The starting column depends on whether the column at this index has the
                        // given name, so the header reset below can skip leading columns.
                        int firstColumn = this.Grid.Columns[Constants.GetResourceId(96568)].Name.ToString().Equals(ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(96576) : Constants.GetResourceId(96572);
                        int columnCount;
                        int columnIndex;
                        // Headers from firstColumn on, stepping by the constant, get the plain
                        // control colour, which clears any highlight left from an earlier sort.
                        for (columnCount = this.Grid.ColumnCount, columnIndex = firstColumn; columnIndex < columnCount; columnIndex += Constants.GetResourceId(96580))
                        {
                            this.Grid.Columns[columnIndex].HeaderCell.Style.BackColor = SystemColors.Control;
                        }
                        
                        // Which constant is tested depends on whether the grid already has a
                        // sorted column. When the result is zero, the grid is sorted by
                        // SortColumn, which is set just above.
                        bool keepSort = (this.Grid.SortedColumn != null ? Constants.GetResourceId(96588) : Constants.GetResourceId(96584)) != 0;
                        if (!keepSort)
                        {
                            this.Grid.Sort(this.Grid.Columns[this.Owner.SortColumn], (System.ComponentModel.ListSortDirection)Constants.GetResourceId(96592));
                        }
                        
                        // This runs after the possible sort, so the highlight goes to whichever
                        // column is sorted now, whether set by the user or by the code above.
                        if (this.Grid.SortedColumn != null)
                        {
                            this.Grid.SortedColumn.HeaderCell.Style.BackColor = Color.LightSteelBlue;
                        }
                        
                        this.Grid.Columns[ResourceStrings.GetKey(6583)].Visible = Constants.GetResourceId(96596) != 0;
                        this.Grid.Columns[ResourceStrings.GetKey(69054)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96600);
                        this.Grid.Columns[ResourceStrings.GetKey(10934)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96604);
                        // The display format here is a separate key from the exact parse format
                        // used in FetchRows. It changes only how the DateTime values are shown.
                        this.Grid.Columns[ResourceStrings.GetKey(69071)].DefaultCellStyle.Format = ResourceStrings.GetKey(399290);
                        this.Grid.Columns[ResourceStrings.GetKey(69071)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96608);
                        this.Grid.Columns[ResourceStrings.GetKey(69094)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96612);
                        this.Grid.Columns[ResourceStrings.GetKey(38315)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(96616);
                        // Resizing runs after the auto-size modes are set, so ResizeToGrid works
                        // from the final column widths.
                        this.Owner.ResizeToGrid(this.Grid, new Size(Constants.GetResourceId(96620), Constants.GetResourceId(96624)));
                        this.Owner.loadButton.Enabled = Constants.GetResourceId(96628) != 0;
                        this.Owner.browseButton2.Enabled = Constants.GetResourceId(96632) != 0;
                    }
                    
                }
                
                // These two lines run on every path, including when binding was skipped, so the
                // page-size box and the status text are always updated.
                this.Owner.pageSizeBox.Enabled = Constants.GetResourceId(96636) != 0;
                this.Owner.SetStatusText(ResourceStrings.GetKey(29012), SystemColors.ControlText);
            }
        }
        
        private sealed partial class OpenContext
        {
            public string Caption;
            
            public int MaxNameLength;
            
            public string CurrentValue;
            
            public System.DateTime ParsedDate;
            
            public int RowCount;
            
            public System.Collections.Generic.List<string> ColumnNames;
            
            /// <summary>
            /// The token is read directly, so whoever creates the context must set it before
            /// starting the work that checks it.
            /// </summary>
            public System.Threading.CancellationToken CancelToken;
            
            /// <summary>
            /// Like LoadContext2.LoadTask, its Result carries the integer code returned by the
            /// load.
            /// </summary>
            public System.Threading.Tasks.Task<int> LoadTask;
            
            public MainForm Owner;
        }
    }
}

/*
 * Reloads a results grid from a WMI query against one host. The host is `hostName` when
 * `searchMode` is nonzero. Otherwise it is `AppSettings.CurrentLabel`, but only if the selected
 * item's text matches it; if not, the method returns before touching the UI. Each qualifying
 * management object becomes a row in a six-column `DataTable`, which is bound through a fresh
 * `BindingSource` shared by the grid and the navigator. If the bound row count passes a threshold,
 * panels are enabled and the grid is sorted, styled and given a synthetic cell click. Timing and
 * outcome are always written to the status area afterwards, red with the exception message on
 * failure and green otherwise.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Management;
    using System.Windows.Forms;

    public sealed partial class MainForm : Form
    {
        private void ReloadResults()
        {
            string text = searchMode != 0 ? hostName : "";
            if (string.IsNullOrEmpty(text))
            {
                // The early return happens before any reset, so on a mismatch the grid and status
                // keep whatever the previous load left.
                if (!string.Equals(selectedItem.Text, AppSettings.CurrentLabel, (StringComparison)Constants.GetResourceId(36288)))
                {
                    return;
                }
                text = AppSettings.CurrentLabel;
            }
            string domainName = text;
            // `rowCount` is assigned before the try so the timing message after the catch has a
            // value even when the query fails before binding.
            int rowCount = Constants.GetResourceId(36292);
            // `counter` advances once per included row and supplies the running number in the
            // first column.
            int counter = Constants.GetResourceId(36296);
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            dataTable.Columns.Add(ResourceStrings.GetKey(10902), Type.GetType("System.String"));
            dataTable.Columns.Add(ResourceStrings.GetKey(71220), Type.GetType("System.String"));
            dataTable.Columns.Add(ResourceStrings.GetKey(33989), Type.GetType("System.String"));
            dataTable.Columns.Add(ResourceStrings.GetKey(125735), Type.GetType("System.DateTime"));
            dataTable.Columns.Add(ResourceStrings.GetKey(9518), Type.GetType("System.String"));
            // A new `PageSource` replaces the old one on every reload, and its paging is refreshed
            // before the toolbar is configured.
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            DataGridView grid = resultsGrid3;
            // Clearing columns here keeps columns from a previous binding from lingering alongside
            // the new table's columns.
            grid.Columns.Clear();
            FilterText2 = "";
            grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(36300);
            // The timer restarts here, so the message built at the end covers the query, row
            // building and grid setup together.
            ExecutionTimer.RestartTimer();
            loadButton.Visible = Constants.GetResourceId(36304) != 0;
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(125766), Color.Blue);
            messageLabel.ForeColor = Color.Blue;
            messageLabel.Text = ResourceStrings.GetKey(103077);
            // `errorText` stays null on success; only the catch assigns it, and the final status
            // colour depends on that.
            string errorText = null;
            try
            {
                // Any exception from the query or from building rows lands in the catch
                // below. The grid then keeps its cleared columns, and the status still reports the
                // last row count that was assigned.
                ManagementObjectCollection results = LicenseManager.QueryWmi(domainName, ResourceStrings.GetKey(118906), ResourceStrings.GetKey(125873), Constants.GetResourceId(36308) != 0);
                // Objects whose key property is null are skipped entirely and do not advance
                // `counter`.
                foreach (ManagementObject item in results)
                {
                    if (item[ResourceStrings.GetKey(10902)] != null)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        // The compound assignment runs before concatenation, so the first included
                        // row shows the start value plus one step, not the start value itself.
                        dataRow[ResourceStrings.GetKey(6583)] = string.Concat(ResourceStrings.GetKey(2774), counter += Constants.GetResourceId(36312));
                        // One property decides the last column: one value copies another property,
                        // with a local catch that leaves the cell empty if that read fails, and
                        // another value writes fixed text plus a converted timestamp.
                        if (Convert.ToString(item[ResourceStrings.GetKey(118827)]) == ResourceStrings.GetKey(1830))
                        {
                            try
                            {
                                if (item[ResourceStrings.GetKey(118858)] != null)
                                {
                                    dataRow[ResourceStrings.GetKey(9518)] = item[ResourceStrings.GetKey(118858)];
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (Convert.ToString(item[ResourceStrings.GetKey(118827)]) == ResourceStrings.GetKey(125934))
                        {
                            dataRow[ResourceStrings.GetKey(9518)] = ResourceStrings.GetKey(125937);
                            // `Convert.ToString` turns a null property into an empty string, which
                            // `ManagementDateTimeConverter.ToDateTime` rejects with an exception
                            // that ends the whole load in the outer catch.
                            DateTime changedAt = ManagementDateTimeConverter.ToDateTime(Convert.ToString(item[ResourceStrings.GetKey(60946)]));
                            dataRow[ResourceStrings.GetKey(125735)] = changedAt;
                        }
                        dataRow[ResourceStrings.GetKey(10902)] = item[ResourceStrings.GetKey(10902)];
                        string str = "";
                        if (item[ResourceStrings.GetKey(71220)] != null)
                        {
                            // Two known values map to display text; any other value, or a null
                            // property, leaves the column as an empty string.
                            string value = Convert.ToString(item[ResourceStrings.GetKey(71220)]);
                            if (value == ResourceStrings.GetKey(1830))
                            {
                                str = ResourceStrings.GetKey(98586);
                            }
                            else if (value == ResourceStrings.GetKey(1833))
                            {
                                str = ResourceStrings.GetKey(125966);
                            }
                        }
                        dataRow[ResourceStrings.GetKey(71220)] = str;
                        dataRow[ResourceStrings.GetKey(33989)] = item[ResourceStrings.GetKey(33989)];
                        if (item[ResourceStrings.GetKey(125997)] != null)
                        {
                            // When present, this timestamp overwrites the date written by the
                            // earlier branch, because it is assigned later.
                            DateTime lastSeen = ManagementDateTimeConverter.ToDateTime(Convert.ToString(item[ResourceStrings.GetKey(125997)]));
                            dataRow[ResourceStrings.GetKey(125735)] = lastSeen;
                        }
                        dataTable.Rows.Add(dataRow);
                    }
                }
                // Grid and navigator share one `BindingSource`, so navigating moves the grid's
                // current row and vice versa.
                Bindings = new BindingSource();
                Bindings.DataSource = dataTable;
                grid.DataSource = Bindings;
                navigator2.BindingSource = Bindings;
                rowCount = grid.Rows.Count;
                // Below the threshold, the table is still bound but panels, sorting and column
                // styling are left as they were.
                if (rowCount > Constants.GetResourceId(36316))
                {
                    grid.Enabled = Constants.GetResourceId(36320) != 0;
                    grid.RowTemplate.Height = Constants.GetResourceId(36324);
                    FilterPanel.Enabled = Constants.GetResourceId(36328) != 0;
                    FooterPanel2.Enabled = Constants.GetResourceId(36332) != 0;
                    GridPanel.Enabled = Constants.GetResourceId(36336) != 0;
                    footerPanel.Enabled = Constants.GetResourceId(36340) != 0;
                    SortColumn = ResourceStrings.GetKey(10902);
                    // The start index depends on one column's `Tag`; the loop then resets header
                    // colours from there with a configured stride, wiping an earlier sort
                    // highlight.
                    int startIndex = Convert.ToString(grid.Columns[Constants.GetResourceId(36344)].Tag) == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(36352) : Constants.GetResourceId(36348);
                    int columnCount = grid.ColumnCount;
                    for (int i = startIndex; i < columnCount; i += Constants.GetResourceId(36356))
                    {
                        grid.Columns[i].HeaderCell.Style.BackColor = SystemColors.Control;
                    }
                    // A sort is applied only if the grid has no sorted column yet, so an existing
                    // sort survives the reload.
                    bool isSorted = (grid.SortedColumn != null ? Constants.GetResourceId(36364) : Constants.GetResourceId(36360)) != 0;
                    if (!isSorted)
                    {
                        grid.Sort(grid.Columns[SortColumn], (ListSortDirection)Constants.GetResourceId(36368));
                    }
                    // The null check is needed because the sort above may not have run, and the
                    // grid may still have no sorted column.
                    if (grid.SortedColumn != null)
                    {
                        grid.SortedColumn.HeaderCell.Style.BackColor = Color.LightBlue;
                    }
                    grid.Columns[ResourceStrings.GetKey(6583)].Visible = Constants.GetResourceId(36372) != 0;
                    grid.Columns[ResourceStrings.GetKey(10902)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36376);
                    grid.Columns[ResourceStrings.GetKey(71220)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36380);
                    grid.Columns[ResourceStrings.GetKey(33989)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36384);
                    grid.Columns[ResourceStrings.GetKey(125735)].DefaultCellStyle.Format = ResourceStrings.GetKey(9817);
                    grid.Columns[ResourceStrings.GetKey(125735)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36388);
                    grid.Columns[ResourceStrings.GetKey(9518)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36392);
                    Loader.PageSize2 = Constants.GetResourceId(36396);
                    // A synthetic click with configured row and column indices drives
                    // `HandleCellClick` as if the user had selected a cell, refreshing anything
                    // that depends on selection.
                    HandleCellClick(grid, new DataGridViewCellEventArgs(Constants.GetResourceId(36400), Constants.GetResourceId(36404)));
                }
            }
            catch (Exception ex)
            {
                errorText = ex.Message;
            }
            // Everything from here runs whether or not the try succeeded: the progress message is
            // cleared and the load button's visibility is restored from configuration.
            messageLabel.Text = "";
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(rowCount);
            loadButton.Visible = Constants.GetResourceId(36408) != 0;
            if (errorText != null)
            {
                SetStatusText(errorText, Color.Red);
            }
            else
            {
                SetStatusText(ResourceStrings.GetKey(29012), Color.Green);
            }
        }
    }
}

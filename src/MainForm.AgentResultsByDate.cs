/*
 * Loads the records returned by a WMI query on one machine into a new DataTable and shows them in
 * resultsGrid3 and navigator2. The target is hostName when searchMode is nonzero; otherwise it is
 * AppSettings.CurrentLabel, but only if the selected item matches that label. Before the query the
 * method resets Loader, the grid, the filter text, the timer and the labels. After the table is
 * bound, columns, sort and sizing are set up only when the grid reports enough rows. Any exception
 * is shown in a message box, and the closing status steps still run.
 */
namespace App {
    public sealed partial class MainForm : System.Windows.Forms.Form {
        private void LoadResults2() {
            // A nonzero searchMode with an empty hostName still falls through to the label check
            // below.
            string machine = searchMode != 0 ? hostName : "";
            if (machine == "") {
                // If the selected item does not match CurrentLabel, the method returns before it
                // clears the grid, the labels or Loader.
                if (string.Equals(ComponentHolder111.Invoke(selectedItem), AppSettings.CurrentLabel, (System.StringComparison)Constants.GetResourceId(36896))) {
                    machine = AppSettings.CurrentLabel;
                } else {
                    return;
                }
            }
            string target = machine;
            // rowCount keeps this starting value if the query or binding throws before the grid
            // count is read. rowNumber is the running counter for the first column.
            int rowCount = Constants.GetResourceId(36900);
            int rowNumber = Constants.GetResourceId(36904);
            // Columns two to eight reuse their column names as the WMI property names when rows
            // are filled, so each name must match a property of the queried class.
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(ResourceStrings.GetKey(6583), System.Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(128724), typeof(string));
            table.Columns.Add(ResourceStrings.GetKey(128755), typeof(string));
            table.Columns.Add(ResourceStrings.GetKey(128788), System.Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
            table.Columns.Add(ResourceStrings.GetKey(128813), typeof(string));
            table.Columns.Add(ResourceStrings.GetKey(128838), typeof(uint));
            table.Columns.Add(ResourceStrings.GetKey(128861), typeof(string));
            table.Columns.Add(ResourceStrings.GetKey(128884), typeof(string));
            // A fresh PageSource replaces the previous Loader before the grid is rebuilt, so
            // paging state from an earlier load is not kept.
            Loader = new MainForm.PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            System.Windows.Forms.DataGridView grid = resultsGrid3;
            grid.Columns.Clear();
            FilterText2 = "";
            GridAutoSizer.Invoke(grid, (System.Windows.Forms.DataGridViewAutoSizeRowsMode)Constants.GetResourceId(36908));
            // The timer is restarted here, so the timing text shown at the end covers the query,
            // the row filling and the binding.
            ExecutionTimer.RestartTimer();
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(36912) != 0);
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(128905), ColorFactory.Call());
            Holder1132.Invoke(messageLabel, ColorFactory.Call());
            messageLabel.Text = ResourceStrings.GetKey(103077);
            try {
                System.Management.ManagementObjectCollection results = LicenseManager.QueryWmi(target, ResourceStrings.GetKey(128998), ResourceStrings.GetKey(129049), Constants.GetResourceId(36916) != 0);
                System.Management.ManagementObject item;
                System.Data.DataRow row;
                int firstIndex, columnCount, index;
                bool isSorted;
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = results.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        item = (System.Management.ManagementObject)enumerator.Current;
                        row = table.NewRow();
                        // rowNumber is incremented before it is formatted, so the first row
                        // already shows the start value plus one step.
                        row[ResourceStrings.GetKey(6583)] = ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(rowNumber = rowNumber + Constants.GetResourceId(36920)));
                        row[ResourceStrings.GetKey(128724)] = item[ResourceStrings.GetKey(128724)];
                        row[ResourceStrings.GetKey(128755)] = item[ResourceStrings.GetKey(128755)];
                        // A missing value is skipped. A conversion that throws is swallowed, which
                        // leaves that cell DBNull while the row is still added.
                        if (item[ResourceStrings.GetKey(128788)] != null) {
                            try {
                                row[ResourceStrings.GetKey(128788)] = (object)InstanceHolder1072.Call(item[ResourceStrings.GetKey(128788)].ToString());
                            } catch {
                            }
                        }
                        row[ResourceStrings.GetKey(128813)] = item[ResourceStrings.GetKey(128813)];
                        row[ResourceStrings.GetKey(128838)] = item[ResourceStrings.GetKey(128838)];
                        row[ResourceStrings.GetKey(128861)] = item[ResourceStrings.GetKey(128861)];
                        row[ResourceStrings.GetKey(128884)] = item[ResourceStrings.GetKey(128884)];
                        table.Rows.Add(row);
                    }
                } finally {
                    // The enumerator is disposed even when a row throws, and the exception still
                    // reaches the outer catch.
                    if (enumerator != null) {
                        enumerator.Dispose();
                    }
                }
                messageLabel.Text = "";
                // One BindingSource feeds both the grid and navigator2, so moving in either one
                // moves the current row in the other.
                Bindings = new System.Windows.Forms.BindingSource();
                Bindings.DataSource = table;
                grid.DataSource = Bindings;
                navigator2.BindingSource = Bindings;
                // rowCount comes from the bound grid, not from table.Rows, and the threshold check
                // and timing text below both use it.
                rowCount = RecordFile.Invoke(SelfHolder30.Invoke(grid));
                if (rowCount > Constants.GetResourceId(36924)) {
                    ControlEnabler.Invoke(grid, Constants.GetResourceId(36928) != 0);
                    SelfHolder162.Invoke(ColumnAccessor.Invoke(grid), Constants.GetResourceId(36932));
                    ControlEnabler.Invoke(FilterPanel, Constants.GetResourceId(36936) != 0);
                    ControlEnabler.Invoke(FooterPanel2, Constants.GetResourceId(36940) != 0);
                    ControlEnabler.Invoke(GridPanel, Constants.GetResourceId(36944) != 0);
                    ControlEnabler.Invoke(footerPanel, Constants.GetResourceId(36948) != 0);
                    SortColumn = ResourceStrings.GetKey(128724);
                    // The start index for the column loop depends on whether the first examined
                    // column's value matches a resource string. The loop bound comes from
                    // RowCountGetter.
                    firstIndex = StaticHolder058.Invoke(grid.Columns[Constants.GetResourceId(36952)]).ToString() == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(36960) : Constants.GetResourceId(36956);
                    for (columnCount = RowCountGetter.Invoke(grid), index = firstIndex; index < columnCount; index += Constants.GetResourceId(36964)) {
                        InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(grid.Columns[index])), SelfHolder392.Call());
                    }
                    // isSorted depends on whether the grid already has a SortedColumn after
                    // binding.
                    isSorted = (byte)(grid.SortedColumn != null ? Constants.GetResourceId(36972) : Constants.GetResourceId(36968)) != 0;
                    if (!isSorted) {
                        // The default sort on the fourth column is applied only when no sort is
                        // already in place.
                        grid.Sort(grid.Columns[ResourceStrings.GetKey(128788)], (System.ComponentModel.ListSortDirection)Constants.GetResourceId(36976));
                    }
                    // This runs for a column the user sorted earlier and for the default sort just
                    // applied.
                    if (grid.SortedColumn != null) {
                        InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(grid.SortedColumn)), AscendingSortProvider.Call());
                    }
                    BinderHolder.Invoke(grid.Columns[ResourceStrings.GetKey(6583)], Constants.GetResourceId(36980) != 0);
                    grid.Columns[ResourceStrings.GetKey(128724)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36984);
                    grid.Columns[ResourceStrings.GetKey(128755)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36988);
                    // The fourth column is passed through StaticHolder058 and SelfHolder242 with a
                    // resource string before its auto-size mode is set.
                    SelfHolder242.Invoke(StaticHolder091.Invoke(grid.Columns[ResourceStrings.GetKey(128788)]), ResourceStrings.GetKey(9817));
                    grid.Columns[ResourceStrings.GetKey(128788)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36992);
                    grid.Columns[ResourceStrings.GetKey(128813)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36996);
                    grid.Columns[ResourceStrings.GetKey(128838)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(37000);
                    grid.Columns[ResourceStrings.GetKey(128861)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(37004);
                    grid.Columns[ResourceStrings.GetKey(128884)].AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(37008);
                    SingletonHolder109.Invoke(Loader, Constants.GetResourceId(37012));
                    // A synthetic cell event runs the form's normal cell-click handling, so the
                    // detail view matches the chosen cell right after loading.
                    HandleCellClick(grid, new System.Windows.Forms.DataGridViewCellEventArgs(Constants.GetResourceId(37016), Constants.GetResourceId(37020)));
                } else {
                    // When the count is not above the threshold, the data stays bound but the
                    // panels and columns keep their previous setup.
                    messageLabel.Text = ResourceStrings.GetKey(129118);
                }
            } catch (System.Exception ex) {
                // Errors are reported to the user, and execution continues with the closing steps
                // instead of leaving the method.
                System.Windows.Forms.MessageBox.Show(this, ex.Message);
            }
            // After an early exception, the timing text shows the starting value of rowCount.
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(rowCount);
            if (rowCount == 0) {
                messageLabel.Text = ResourceStrings.GetKey(129118);
            }
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(37024) != 0);
            // SecondarySearchBox takes precedence. selectedItem is used only when
            // SecondarySearchBox fails the StaticHolder059 check.
            if (StaticHolder059.Invoke(SecondarySearchBox)) {
                ComponentHolder084.Invoke(SecondarySearchBox.Value2);
            } else if (StaticHolder059.Invoke(selectedItem)) {
                ComponentHolder084.Invoke(selectedItem.Value2);
            }
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
        }
    }
}

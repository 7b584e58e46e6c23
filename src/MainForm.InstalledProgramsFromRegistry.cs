/*
 * Reads program entries from the 64-bit LocalMachine registry of the local machine or a remote
 * host and shows them in a sortable, paged grid. LoadInstalledPrograms2 first picks the target
 * machine. It then builds a DataTable with fixed columns, resets paging and the toolbar, and walks
 * a two-level tree of subkeys under a configured key, adding one row per second-level subkey. The
 * table is bound through a new BindingSource shared by the grid and the navigator. When rows
 * exist, the panels are enabled and the columns are sorted, sized and formatted. An exception is
 * shown as red status text, and the timing message and load button are restored after either
 * outcome.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Returns early, before any UI changes, when there is neither a remote host nor a matching
        /// local selection; otherwise it disables the load button for the duration and re-enables
        /// it at the end.
        /// </summary>
        private void LoadInstalledPrograms2()
        {
            string machineName = searchMode != 0 ? hostName : "";     // Remote host, or empty for the local machine

            // Without a remote host, the load goes ahead only if the selected item's text equals
            // AppSettings.CurrentLabel, ignoring case; that label then becomes the machine name
            // passed to OpenRemoteBaseKey.
            if (machineName == "")
            {
                if (string.Equals(selectedItem.Text, AppSettings.CurrentLabel, StringComparison.OrdinalIgnoreCase))
                {
                    machineName = AppSettings.CurrentLabel;
                }
                else
                {
                    return;
                }
            }

            // y stays 0 if the load throws before binding, so the timing message then reports zero
            // rows.
            int y = 0;                                      // Rows shown in the grid
            int rowNumber = 0;                              // Running number of each entry
            bool loadFailed = false;                        // Set when the load throws

            // Column order matters: index 1 must be the bitmap column, because it is sized by
            // position below. The first column's type is resolved at run time from a resource
            // string through Type.GetType.
            DataTable SystemTable = new DataTable();        // Create table for datagrid
            SystemTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            SystemTable.Columns.Add(ResourceStrings.GetKey(3070), typeof(Bitmap));
            SystemTable.Columns.Add(ResourceStrings.GetKey(60129), typeof(string));
            SystemTable.Columns.Add(ResourceStrings.GetKey(33297), typeof(string));
            SystemTable.Columns.Add(ResourceStrings.GetKey(106921), typeof(string));
            SystemTable.Columns.Add(ResourceStrings.GetKey(125189), typeof(string));
            SystemTable.Columns.Add(ResourceStrings.GetKey(125212), typeof(int));
            SystemTable.Columns.Add(ResourceStrings.GetKey(125243), typeof(string));
            SystemTable.Columns.Add(ResourceStrings.GetKey(125264), typeof(string));
            SystemTable.Columns.Add(ResourceStrings.GetKey(125277), typeof(string));

            // A fresh PageSource replaces any previous paging state before the toolbar is
            // configured; its page size is set to 100 only once rows have loaded.
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();

            DataGridView dataGridView1 = resultsGrid3;
            dataGridView1.Columns.Clear();                  // Clear any currently displayed columns
            FilterText2 = "";
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            ExecutionTimer.RestartTimer();

            loadButton.Enabled = false;                     // No second load while this one runs
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(125298), Color.Blue);
            messageLabel.ForeColor = Color.Blue;
            messageLabel.Text = ResourceStrings.GetKey(103077);

            string KeyName = ResourceStrings.GetKey(125405);   // Registry key name
            string separator = ResourceStrings.GetKey(2732);

            try
            {
                // Each level reopens the base key from the hive instead of reusing the parent key,
                // so every subkey is addressed by its full path from KeyName.
                RegistryKey ProgramKeys = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName, RegistryView.Registry64).OpenSubKey(KeyName);
                string[] TopLevel = ProgramKeys.GetSubKeyNames();
                for (int i = 0; i < TopLevel.Length; i++)
                {
                    string topName = TopLevel[i];
                    RegistryKey TopKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName, RegistryView.Registry64).OpenSubKey(string.Concat(KeyName, separator, topName));
                    string[] Entries = TopKey.GetSubKeyNames();
                    for (int j = 0; j < Entries.Length; j++)
                    {
                        string entryName = Entries[j];
                        RegistryKey BaseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName, RegistryView.Registry64);

                        // The full path is KeyName, separator, topName, separator and entryName
                        // concatenated in that order.
                        string[] PathParts = new string[5];
                        PathParts[0] = KeyName;
                        PathParts[1] = separator;
                        PathParts[2] = topName;
                        PathParts[3] = separator;
                        PathParts[4] = entryName;

                        RegistryKey EntryKey = BaseKey.OpenSubKey(string.Concat(PathParts));
                        // Convert.ToString turns a missing value into an empty string, which
                        // matches neither kind below, so such entries keep the default icon.
                        string kind = Convert.ToString(EntryKey.GetValue(ResourceStrings.GetKey(125573)));

                        DataRow row = SystemTable.NewRow();         // Create new row for data table
                        // rowNumber is incremented before formatting, so the first row gets 1, and
                        // numbering continues across all top-level keys rather than restarting for
                        // each.
                        row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), ++rowNumber);

                        Bitmap icon = Properties.Resources.ProgramIcon;
                        if (kind == ResourceStrings.GetKey(112092))
                        {
                            icon = Properties.Resources.ProgramIcon2;
                        }
                        else if (kind == ResourceStrings.GetKey(125586))
                        {
                            icon = Properties.Resources.ProgramIcon3;
                        }

                        row[ResourceStrings.GetKey(3070)] = icon;
                        // Missing registry values are stored as DBNull because a DataRow column
                        // cannot be assigned null.
                        row[ResourceStrings.GetKey(60129)] = EntryKey.GetValue(ResourceStrings.GetKey(125573)) ?? DBNull.Value;
                        row[ResourceStrings.GetKey(33297)] = ResourceStrings.GetKey(108210);
                        row[ResourceStrings.GetKey(106921)] = topName;
                        row[ResourceStrings.GetKey(125189)] = EntryKey.GetValue(ResourceStrings.GetKey(125601)) ?? DBNull.Value;
                        row[ResourceStrings.GetKey(125212)] = EntryKey.GetValue(ResourceStrings.GetKey(125622)) ?? DBNull.Value;

                        // A missing value converts to 0, which leaves the last column unset; a new
                        // row holds DBNull there.
                        int lookupId = Convert.ToInt32(EntryKey.GetValue(ResourceStrings.GetKey(125649)));
                        row[ResourceStrings.GetKey(125243)] = lookupId;
                        row[ResourceStrings.GetKey(125264)] = EntryKey.GetValue(ResourceStrings.GetKey(125690)) ?? DBNull.Value;
                        if (lookupId != 0)
                        {
                            // Lookup text is built only for a nonzero id.
                            row[ResourceStrings.GetKey(125277)] = BuildLookupText(lookupId, true);
                        }

                        SystemTable.Rows.Add(row);              // Add new row to the datatable
                    }
                }

                // A new BindingSource on each load gives the grid and the navigator one shared
                // position over the same table.
                Bindings = new BindingSource();
                Bindings.DataSource = SystemTable;
                dataGridView1.DataSource = Bindings;        // Send the data back to datagrid for presentation
                navigator2.BindingSource = Bindings;

                // The row count is taken from the grid after binding, not from the table.
                y = dataGridView1.Rows.Count;               // Count our rows
                if (y > 0)
                {
                    dataGridView1.Enabled = true;
                    dataGridView1.RowTemplate.Height = 20;
                    FilterPanel.Enabled = true;
                    FooterPanel2.Enabled = true;
                    GridPanel.Enabled = true;
                    footerPanel.Enabled = true;

                    // SortColumn is used below only when the grid is not already sorted.
                    SortColumn = ResourceStrings.GetKey(125189);

                    // Clear the sort glyphs, skipping the icon column
                    int firstColumn = dataGridView1.Columns[0].Name == ResourceStrings.GetKey(3070) ? 1 : 0;
                    int columnCount = dataGridView1.ColumnCount;
                    for (int c = firstColumn; c < columnCount; c++)
                    {
                        dataGridView1.Columns[c].HeaderCell.SortGlyphDirection = SortOrder.None;
                    }

                    // The default ascending sort applies only when no column is sorted yet; the
                    // glyph is then set on whichever column ended up sorted.
                    bool sorted = dataGridView1.SortedColumn != null;
                    if (!sorted)
                    {
                        dataGridView1.Sort(dataGridView1.Columns[SortColumn], ListSortDirection.Ascending);
                    }
                    if (dataGridView1.SortedColumn != null)
                    {
                        // Specify that the column is sorted.
                        dataGridView1.SortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }

                    // The numbering column stays in the table but is hidden from view.
                    dataGridView1.Columns[ResourceStrings.GetKey(6583)].Visible = false;
                    // Columns[1] is addressed by position, so it refers to the bitmap column only
                    // while the table keeps that order.
                    dataGridView1.Columns[1].Width = 20;
                    dataGridView1.Columns[1].Resizable = DataGridViewTriState.False;

                    dataGridView1.Columns[ResourceStrings.GetKey(125189)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataGridView1.Columns[ResourceStrings.GetKey(60129)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataGridView1.Columns[ResourceStrings.GetKey(33297)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataGridView1.Columns[ResourceStrings.GetKey(106921)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataGridView1.Columns[ResourceStrings.GetKey(125212)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    // The int column gets its display format from a resource string.
                    dataGridView1.Columns[ResourceStrings.GetKey(125212)].DefaultCellStyle.Format = ResourceStrings.GetKey(9817);
                    dataGridView1.Columns[ResourceStrings.GetKey(125243)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataGridView1.Columns[ResourceStrings.GetKey(125264)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataGridView1.Columns[ResourceStrings.GetKey(125277)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    Loader.PageSize2 = 100;
                    // Runs the grid's cell-click handler for cell (0,0), as if the user had
                    // clicked it, after paging and column setup are done.
                    HandleCellClick(dataGridView1, new DataGridViewCellEventArgs(0, 0));
                }
            }
            catch (Exception ex)
            {
                // The flag stops the success message below from overwriting the red error text.
                loadFailed = true;
                SetStatusText(ex.Message, Color.Red);
            }

            messageLabel.Text = "";
            // The timing message receives y, which is 0 after a failure or when nothing was found.
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(y);
            loadButton.Enabled = true;

            // The status is set to green only when the load completed without an exception.
            if (!loadFailed)
            {
                SetStatusText(ResourceStrings.GetKey(29012), Color.Green);
            }
        }
    }
}

/*
 * Searches the Windows certificate stores for certificates that match text the user typed, and
 * shows the results in a grid. LoadCertificates picks an X509FindType from the mode combo and
 * chooses current-user or local-machine stores along with a matching list of store names. It opens
 * each store read-only, filters its certificates with Find, and appends one row per match to a
 * single DataTable. Whenever a store yields matches, the table is rebound and the grid's columns
 * are relabelled, sized and sorted. Afterwards the group caption and status bar report the row
 * count and elapsed time, and cryptographic errors are shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Populate the certificate grid
        /// </summary>
        public void LoadCertificates()
        {
            // Restarting the timer first makes the timing message at the end cover the whole
            // search, including store access and grid setup.
            ExecutionTimer.RestartTimer();
            DataGridView grid = HistoryGrid;

            // Subject name is the default, and it stays in effect when the mode combo is empty or
            // its text matches none of the four resource texts compared below.
            X509FindType policy = X509FindType.FindBySubjectName;
            string searchText = CodeBox.Text;
            List<string> stores;

            // Set the search type based upon the chosen mode.
            if (searchText != string.Empty)
            {
                if (ModeCombo.Text != string.Empty)
                {
                    string mode = ModeCombo.Text;
                    if (mode == ResourceStrings.GetKey(94913))
                    {
                        policy = X509FindType.FindBySubjectName;
                    }
                    else if (mode == ResourceStrings.GetKey(94894))
                    {
                        policy = X509FindType.FindBySubjectDistinguishedName;
                    }
                    else if (mode == ResourceStrings.GetKey(95038))
                    {
                        policy = X509FindType.FindByThumbprint;
                    }
                    else if (mode == ResourceStrings.GetKey(94932))
                    {
                        policy = X509FindType.FindByIssuerName;
                    }
                }
            }
            else
            {
                // Empty search text returns before any table, store or grid is touched, so the
                // grid keeps showing whatever it showed before.
                return;
            }

            // Initialize the data table for the DataGridView
            DataTable content = new DataTable(ResourceStrings.GetKey(94122));
            // Rows are filled and grid columns relabelled by these same indices 0 to 8, so adding
            // or reordering a column here must be matched in both places. Column 2 is a DateTime,
            // so sorting and the format string applied to it work on dates rather than text.
            content.Columns.Add(ResourceStrings.GetKey(94157), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94176), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94201), typeof(System.DateTime));
            content.Columns.Add(ResourceStrings.GetKey(94230), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94263), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94280), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94314), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94339), typeof(System.String));
            content.Columns.Add(ResourceStrings.GetKey(94370), typeof(System.String));
            DataRow row;

            // Initialize string to hold the enhanced key usage string
            string friendly = "";

            // Look through every certificate, filter the certificates viewed.
            try
            {
                // The radio button picks both the store location and the list of store names, so
                // the two always change together.
                StoreLocation location = secondOptionRadio.Checked ? StoreLocation.CurrentUser : StoreLocation.LocalMachine;
                stores = secondOptionRadio.Checked ? primaryItems : completedHosts;

                // Search a certificate based on the chosen folder.
                for (int index = 0; index < stores.Count; index++)
                {
                    X509Store store = new X509Store(stores[index], location);
                    store.Open(OpenFlags.ReadOnly);
                    X509Certificate2Collection certs = store.Certificates;
                    // With validOnly false, Find also returns expired or otherwise invalid
                    // certificates.
                    X509Certificate2Collection filteredCertificates = certs.Find(policy, searchText, false);

                    // Copy every found certificate into display.
                    int count = filteredCertificates.Count;
                    string folderName = stores[index];
                    if (count != 0)
                    {
                        int certIndex = 0;
                        foreach (X509Certificate2 cert in filteredCertificates)
                        {
                            // Reset for each certificate so one certificate's usages never carry
                            // into the next row.
                            friendly = "";
                            // certIndex advances in step with the foreach, so this index addresses
                            // the same certificate as cert.
                            foreach (X509Extension extension in filteredCertificates[certIndex].Extensions)
                            {
                                if (extension.Oid.FriendlyName == ResourceStrings.GetKey(94719))
                                {
                                    // Cleared again at each matching extension, so only the last
                                    // matching extension's usages are kept.
                                    friendly = "";
                                    X509EnhancedKeyUsageExtension usage = (X509EnhancedKeyUsageExtension)extension;
                                    OidCollection oids = usage.EnhancedKeyUsages;
                                    foreach (Oid oid in oids)
                                    {
                                        // Each name is prepended with the separator after it, so
                                        // the names end up in reverse collection order. For
                                        // example, usages A then B give B, separator, A,
                                        // separator.
                                        friendly = oid.FriendlyName + ResourceStrings.GetKey(71457) + friendly;
                                    }
                                }
                            }

                            row = content.NewRow();
                            row[0] = folderName;
                            // An empty friendly name is shown as a placeholder text instead of a
                            // blank cell.
                            row[1] = cert.FriendlyName == "" ? ResourceStrings.GetKey(94756) : cert.FriendlyName;
                            // The expiration string is formatted and then parsed back with the
                            // current culture, so the cell holds a real DateTime.
                            row[2] = Convert.ToDateTime(cert.GetExpirationDateString());
                            // Only trailing commas are trimmed, and a certificate without the
                            // matched extension gets a placeholder text.
                            row[3] = friendly != "" ? friendly.TrimEnd(new[] { ',' }) : ResourceStrings.GetKey(94769);
                            row[4] = cert.SubjectName.Name;
                            row[5] = cert.GetNameInfo(X509NameType.SimpleName, false);
                            row[6] = cert.Issuer;
                            row[7] = cert.SignatureAlgorithm.FriendlyName;
                            row[8] = cert.Thumbprint;
                            content.Rows.Add(row);
                            certIndex++;
                        }

                        // Record the folder search results.
                        grid.Enabled = true;
                        // Rebinding happens inside the store loop once per store that had matches.
                        // Because the same table keeps growing, the last binding shows every
                        // store's rows, and the column setup below is repeated each time.
                        grid.DataSource = content;

                        // Sort glyphs are cleared on every column, except that the first is
                        // skipped when its header equals this resource text.
                        int firstColumn = grid.Columns[0].HeaderText == ResourceStrings.GetKey(3070) ? 1 : 0;
                        for (int columnIndex = firstColumn; columnIndex < grid.ColumnCount; columnIndex++)
                        {
                            grid.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
                        }

                        // A default ascending sort on the friendly-name column is applied only
                        // when no sort is active, so an earlier sort survives rebinding. The glyph
                        // on the sorted column is then set to ascending.
                        if (grid.SortedColumn == null)
                        {
                            grid.Sort(grid.Columns[ResourceStrings.GetKey(94176)], ListSortDirection.Ascending);
                        }
                        if (grid.SortedColumn != null)
                        {
                            grid.SortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }
                        // Runs the cell-selected handler as if the first cell of the top row were
                        // chosen, so dependent views follow the new results.
                        OnRecordCellSelected(grid, new DataGridViewCellEventArgs(0, 0));

                        // Headers are set after binding because the grid starts with the DataTable
                        // column names as headers. Columns 4 and 5 reuse the same resource texts
                        // as the subject search modes.
                        DataGridViewColumn column = grid.Columns[0];
                        column.HeaderText = ResourceStrings.GetKey(94780);
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        grid.Columns[0].Visible = true;

                        column = grid.Columns[1];
                        column.HeaderText = ResourceStrings.GetKey(94801);
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                        column = grid.Columns[2];
                        column.HeaderText = ResourceStrings.GetKey(94828);
                        // The format string applies to the DateTime expiration column.
                        grid.Columns[2].DefaultCellStyle.Format = ResourceStrings.GetKey(93319);
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                        column = grid.Columns[3];
                        column.HeaderText = ResourceStrings.GetKey(94859);
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                        column = grid.Columns[4];
                        column.HeaderText = ResourceStrings.GetKey(94894);
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                        column = grid.Columns[5];
                        column.HeaderText = ResourceStrings.GetKey(94913);
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                        column = grid.Columns[6];
                        column.HeaderText = ResourceStrings.GetKey(94932);
                        grid.Columns[6].Visible = true;

                        column = grid.Columns[7];
                        column.HeaderText = ResourceStrings.GetKey(94959);
                        grid.Columns[7].Visible = true;
                        // The thumbprint column is hidden in the grid, but its values remain in
                        // the table.
                        grid.Columns[8].Visible = false;
                    }
                }

                if (content.Rows.Count == 0)
                {
                    // When no store matched, the grid is unbound so earlier results do not stay
                    // visible.
                    grid.DataSource = null;
                }

                // The caption combines the row count, a word chosen by whether the count is
                // exactly 1, the search text and the mode text.
                HistoryGroup.Text = string.Format(ResourceStrings.GetKey(95055), new object[]
                {
                    grid.RowCount,
                    grid.RowCount == 1 ? ResourceStrings.GetKey(94597) : ResourceStrings.GetKey(95215),
                    searchText,
                    ModeCombo.Text
                });
                int rowCount = grid.RowCount;
                statusLabel3.Text = ExecutionTimer.BuildTimingMessage(rowCount);
                SetStatusText(ResourceStrings.GetKey(94620), Color.Green);
            }
            catch (CryptographicException ex)
            {
                // The exception is concatenated whole, so the message shows its full ToString
                // output. Only CryptographicException is caught here.
                MessageBox.Show(ResourceStrings.GetKey(95238) + ex);
            }
        }
    }
}

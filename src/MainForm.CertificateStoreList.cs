/*
 * Reads one Windows certificate store, chosen by the location radio buttons and the store name in
 * RegionCombo, and lists its certificates in HistoryGrid. Each certificate's fields are copied
 * into a new DataTable, which is bound to the grid only when the store holds at least one
 * certificate, then sorted by subject. The raw collection is also kept in certificateStore, and
 * the group box title and status bar report the store, the count and the load time. After binding,
 * a call to OnRecordCellSelected for cell (0, 0) acts on the first row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace App
{
    public sealed partial class MainForm : Form
    {
        public void LoadCertificates2()
        {
            // Restarted first so that BuildTimingMessage reports the time taken by this load
            // alone.
            ExecutionTimer.RestartTimer();
            // Unbinding first means an empty store leaves the grid with no rows from the previous
            // load.
            HistoryGrid.DataSource = null;
            DescriptionBox.Clear();

            // Columns added by name alone hold strings, so the NotBefore and NotAfter dates are
            // stored as text.
            DataTable dt = new DataTable();

            dt.Columns.Add("Friendly");
            dt.Columns.Add("IssuedTo");
            dt.Columns.Add("IssuedBy");
            dt.Columns.Add("Issued");
            dt.Columns.Add("Expires");
            dt.Columns.Add("Thumbprint");
            dt.Columns.Add("Serial");
            dt.Columns.Add("CSR");
            dt.Columns.Add("OCSP");
            dt.Columns.Add("CertPath");

            // StoreLocation = CurrentUser, LocalMachine
            string _storelocation = "";

            // If neither radio button is checked, the string stays empty and the mapping below
            // falls back to LocalMachine.
            if (secondOptionRadio.Checked)
            {
                _storelocation = "CurrentUser";
            }
            else if (firstOptionRadio.Checked)
            {
                _storelocation = "LocalMachine";
            }

            string _storename = RegionCombo.SelectedItem.ToString();

            StoreLocation _certstorelocation = StoreLocation.LocalMachine;
            // Only the exact text "CurrentUser" selects the user store, and every other value
            // gives LocalMachine.
            _certstorelocation = _storelocation.Equals("CurrentUser") ? StoreLocation.CurrentUser : StoreLocation.LocalMachine;

            X509Store store = new X509Store(_storename, _certstorelocation);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection col = store.Certificates;
            // The form keeps the last loaded collection in this field, alongside the rows built
            // from it.
            certificateStore = col;

            int collected = col.Count;
            GroupBox gb = this.HistoryGroup;
            string cert_search = _certstorelocation + ": " + _storename;

            // For the user store named My with three certificates, the title reads "Certificate
            // Search: CurrentUser: My   Total: 3".
            gb.Text = string.Format("Certificate Search: {0}   Total: {1}{2}", cert_search, col.Count, col.Count == 0 ? " (Shame!  No Certificates Available to Display)" : "");
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(collected);
            SetStatusText(ResourceStrings.GetKey(94620), Color.Black);
            // With no certificates, the grid, export button and busy indicator are disabled, and
            // the binding block below is skipped.
            if (collected == 0)
            {
                HistoryGrid.Enabled = false;
                ExportButton2.Enabled = false;
                BusyIndicator.Enabled = false;
            }
            foreach (X509Certificate2 c in col)
            {
                string eku_text = "";
                X509Extension ext;
                X509EnhancedKeyUsageExtension x509E;
                OidCollection ocExtKeyUsage;
                // Extensions are matched by their OID friendly name. Because the text is reset for
                // each match, only the last enhanced key usage extension counts.
                for (int i = 0; i < c.Extensions.Count; ++i)
                {
                    ext = c.Extensions[i];

                    if (string.Equals(ext.Oid.FriendlyName, "enhanced key usage", StringComparison.OrdinalIgnoreCase))
                    {
                        eku_text = "";
                        x509E = (X509EnhancedKeyUsageExtension)ext;
                        ocExtKeyUsage = x509E.EnhancedKeyUsages;
                        OidEnumerator enumOidExtKeyUsage = ocExtKeyUsage.GetEnumerator();

                        while (enumOidExtKeyUsage.MoveNext())
                        {
                            Oid oidExtKeyUsage = enumOidExtKeyUsage.Current;

                            // Each usage is prepended, so the order is reversed: usages A then B
                            // give "B (oidB) A (oidA) ".
                            eku_text = oidExtKeyUsage.FriendlyName + " (" + oidExtKeyUsage.Value + ") " + eku_text;
                        }
                    }
                }

                DataRow dr = dt.NewRow();
                dr["IssuedTo"] = c.Subject;
                dr["IssuedBy"] = c.Issuer;
                dr["Issued"] = c.NotBefore;
                dr["Expires"] = c.NotAfter;
                // An empty friendly name is shown as "<None>".
                dr["Friendly"] = c.FriendlyName == "" ? "<None>" : c.FriendlyName;
                dr["Thumbprint"] = c.Thumbprint;
                dr["Serial"] = c.GetSerialNumberString();
                // The CSR column receives the public key string and OCSP the expiration date
                // string.
                dr["CSR"] = c.GetPublicKeyString();
                dr["OCSP"] = c.GetExpirationDateString();
                // A certificate with no enhanced key usage extension gets an empty string here.
                dr["CertPath"] = eku_text;
                dt.Rows.Add(dr);
            }

            if (collected != 0)
            {
                HistoryGrid.Enabled = true;

                HistoryGrid.DataSource = dt;
                // All glyphs are cleared first so that only the column set below shows one.
                foreach (DataGridViewColumn column in HistoryGrid.Columns)
                {
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // If the freshly bound grid has no active sort, it defaults to ascending order by
                // IssuedTo.
                if (HistoryGrid.SortedColumn == null)
                {
                    HistoryGrid.Sort(HistoryGrid.Columns["IssuedTo"], ListSortDirection.Ascending);
                }
                if (HistoryGrid.SortedColumn != null)
                {
                    HistoryGrid.SortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                // The handler is called directly with column 0 and row 0, as if the first cell had
                // been selected.
                OnRecordCellSelected(HistoryGrid, new DataGridViewCellEventArgs(0, 0));
                HelpButton.Enabled = true;
                CloseButton.Enabled = true;
                ResetButton.Enabled = true;
                RefreshButton.Enabled = true;
                ActiveCheck.Enabled = true;

                // Column 0 is Friendly, the first column added to the table.
                HistoryGrid.Columns[0].HeaderText = ResourceStrings.GetKey(94780);
                HistoryGrid.Columns[0].ReadOnly = true;
                HistoryGrid.Columns["IssuedTo"].HeaderText = ResourceStrings.GetKey(94801);
                HistoryGrid.Columns["IssuedTo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                HistoryGrid.Columns["IssuedBy"].HeaderText = ResourceStrings.GetKey(94828);
                HistoryGrid.Columns["IssuedBy"].DefaultCellStyle.Format = ResourceStrings.GetKey(93319);
                HistoryGrid.Columns["IssuedBy"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                HistoryGrid.Columns["Issued"].HeaderText = ResourceStrings.GetKey(94859);
                HistoryGrid.Columns["Issued"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                HistoryGrid.Columns["Expires"].HeaderText = ResourceStrings.GetKey(94894);
                HistoryGrid.Columns["Expires"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                HistoryGrid.Columns["Thumbprint"].HeaderText = ResourceStrings.GetKey(94913);
                HistoryGrid.Columns["Thumbprint"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                HistoryGrid.Columns["Serial"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                HistoryGrid.Columns["CSR"].HeaderText = ResourceStrings.GetKey(94932);
                HistoryGrid.Columns["CSR"].ReadOnly = true;
                HistoryGrid.Columns["OCSP"].HeaderText = ResourceStrings.GetKey(94959);
                HistoryGrid.Columns["OCSP"].ReadOnly = true;
                HistoryGrid.Columns["CertPath"].ReadOnly = true;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The certificate stores that the store list (RegionCombo) and the store search offer:
        /// the system's standard stores, for the current user (primaryItems) and the local
        /// machine (completedHosts).
        /// </summary>
        private void ListCertificateStores()
        {
            primaryItems = new List<string>();
            completedHosts = new List<string>();
            foreach (StoreName name in Enum.GetValues(typeof(StoreName)))
            {
                string storeName = new X509Store(name, StoreLocation.CurrentUser).Name;
                primaryItems.Add(storeName);
                completedHosts.Add(storeName);
            }
            RegionCombo.Items.AddRange(primaryItems.ToArray());
        }

        /// <summary>Shows the certificate in the cell's row in the description box, one line per column.</summary>
        private void OnRecordCellSelected(DataGridView grid, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = grid.Rows[e.RowIndex];
            StringBuilder text = new StringBuilder();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                text.AppendLine(column.HeaderText + ": " + Convert.ToString(row.Cells[column.Index].Value));
            }
            DescriptionBox.Text = text.ToString();
        }
    }
}

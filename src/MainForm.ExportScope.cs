/*
 * Fills a shared result table from a WMI query, one row per returned object, and returns an
 * integer status from Constants. The caller's cancellation token is checked after the query and
 * before each row, so a cancelled scan returns early and keeps the rows already added. Any
 * exception is shown in a message box and does not reach the caller. RecordCount, RowOrdinal,
 * FilterText and ResultTable are instance state that this method updates.
 */
namespace App {
    using System;
    using System.Data;
    using System.Globalization;
    using System.Management;
    using System.Windows.Forms;
    
    
    public sealed partial class MainForm : Form {
        private sealed partial class ExportScope {
            public int ScanInventory() {
                ManagementObjectCollection e;
                ManagementObject m;
                DataRow x;
                DateTime y;
                try {
                    // The query settings come from AppSettings and ResourceStrings, and the final
                    // argument is true only when the looked-up constant is non-zero.
                    e = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(419812), ResourceStrings.GetKey(420094), (Constants.GetResourceId(106684) != 0));
                    // Throwing and then catching at once turns a cancellation into a status
                    // return, so OperationCanceledException never leaves this method.
                    if (this.CancelToken.IsCancellationRequested) {
                        try {
                            this.CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException) {
                            return Constants.GetResourceId(106688);
                        }
                    }
                    // A null collection ends the scan with its own status, and RecordCount is left
                    // as it was.
                    if ((e == null)) {
                        return Constants.GetResourceId(106692);
                    }
                    // RecordCount holds the size of the whole query result, not the number of rows
                    // added, so the two differ after a cancellation or an exception.
                    this.RecordCount = e.Count;
                    using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = e.GetEnumerator()) {
                        for (
                        ; enumerator.MoveNext(); 
                        ) {
                            m = (ManagementObject)enumerator.Current;
                            // Rows added before this check stay in ResultTable when the loop
                            // returns here.
                            if (this.CancelToken.IsCancellationRequested) {
                                try {
                                    this.CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException) {
                                    return Constants.GetResourceId(106696);
                                }
                            }
                            x = this.ResultTable.NewRow();
                            // RowOrdinal is a field, so numbering continues from earlier calls
                            // unless something else resets it, and it is incremented before it is
                            // formatted.
                            x[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (this.RowOrdinal = (this.RowOrdinal + Constants.GetResourceId(106700))));
                            // Each of these lines copies a property into the column with the same
                            // key, so the table must already have every one of these columns.
                            x[ResourceStrings.GetKey(122146)] = m[ResourceStrings.GetKey(122146)];
                            x[ResourceStrings.GetKey(142233)] = m[ResourceStrings.GetKey(142233)];
                            x[ResourceStrings.GetKey(33989)] = m[ResourceStrings.GetKey(33989)];
                            // FilterText is reset for each object so that a missing or empty date
                            // property does not keep the previous object's value.
                            this.FilterText = "";
                            if (!string.IsNullOrEmpty(Convert.ToString(m[ResourceStrings.GetKey(34008)]))) {
                                x[ResourceStrings.GetKey(34008)] = m[ResourceStrings.GetKey(34008)];
                                // ParseExact throws on text that does not match the format, and
                                // that exception ends the whole scan through the outer catch.
                                y = DateTime.ParseExact(Convert.ToString(m[ResourceStrings.GetKey(34008)]), ResourceStrings.GetKey(374187), CultureInfo.InvariantCulture, ((DateTimeStyles)(Constants.GetResourceId(106704))));
                                this.FilterText = y.ToString(ResourceStrings.GetKey(420153));
                            }
                            x[ResourceStrings.GetKey(142979)] = m[ResourceStrings.GetKey(142979)];
                            x[ResourceStrings.GetKey(142058)] = m[ResourceStrings.GetKey(142058)];
                            x[ResourceStrings.GetKey(113393)] = m[ResourceStrings.GetKey(113393)];
                            x[ResourceStrings.GetKey(142262)] = m[ResourceStrings.GetKey(142262)];
                            x[ResourceStrings.GetKey(142285)] = m[ResourceStrings.GetKey(142285)];
                            x[ResourceStrings.GetKey(142310)] = m[ResourceStrings.GetKey(142310)];
                            x[ResourceStrings.GetKey(142333)] = m[ResourceStrings.GetKey(142333)];
                            x[ResourceStrings.GetKey(142368)] = m[ResourceStrings.GetKey(142368)];
                            x[ResourceStrings.GetKey(142387)] = m[ResourceStrings.GetKey(142387)];
                            x[ResourceStrings.GetKey(142416)] = m[ResourceStrings.GetKey(142416)];
                            x[ResourceStrings.GetKey(142439)] = m[ResourceStrings.GetKey(142439)];
                            x[ResourceStrings.GetKey(142464)] = m[ResourceStrings.GetKey(142464)];
                            x[ResourceStrings.GetKey(142489)] = m[ResourceStrings.GetKey(142489)];
                            x[ResourceStrings.GetKey(142512)] = m[ResourceStrings.GetKey(142512)];
                            this.ResultTable.Rows.Add(x);
                        }
                    }
                }
                catch (Exception ex) {
                    // Rows added before the failure stay in ResultTable.
                    MessageBox.Show(ex.Message);
                }
                // Success and a caught exception both return this same status.
                return Constants.GetResourceId(106708);
            }
        }
    }
}

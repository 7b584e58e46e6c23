/*
 * Runs a WQL query through LicenseManager.QueryWmi against the configured computer and namespace,
 * then copies each returned management object into a new row of DriveTable. Two integer properties
 * of each object are turned into text labels by fixed code tables, and three date properties are
 * parsed and formatted as local time. The caller sets the public fields before calling LoadDrives,
 * which returns a status code taken from Constants. Cancellation is checked once after the query
 * returns and again before each object, each with its own status. Query or row errors are shown to
 * the user, and LoadDrives then returns the same final status as on success.
 */
using System;
using System.Data;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DriveQuery
        {
            public int RowCount;
            public int RowCount2;
            public string ComputerName;
            public string WmiNamespace;
            public string WqlText;
            public DataTable DriveTable;
            public DataGridView GridView;
            public CancellationToken CancelToken;
            public EnumerationOptions Options;
            public Task<int> LoadTask;
            public MainForm Owner;

            public int LoadDrives()
            {
                try
                {
                    // The fourth argument is a flag computed from a Constants value being nonzero,
                    // and Options is passed through unchanged.
                    ManagementObjectCollection mgmtObjCol = LicenseManager.QueryWmi(ComputerName, WmiNamespace, WqlText,
                        Constants.GetResourceId(101280) != 0, Options);

                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            // The throw is caught at once, so in effect this just returns the
                            // status code below. Cancellation never reaches the outer handlers,
                            // and no message box is shown.
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(101284);
                        }
                    }

                    // A null collection returns its own status before any row is built, so
                    // DriveTable is left unchanged.
                    if (mgmtObjCol == null)
                        return Constants.GetResourceId(101288);

                    foreach (ManagementObject mo in mgmtObjCol)
                    {
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                // Cancelling partway leaves the rows already added in DriveTable
                                // and returns a status distinct from cancelling before the loop.
                                return Constants.GetResourceId(101292);
                            }
                        }

                        // Codes outside 0 to 8 keep this default label. Convert.ToInt32 returns 0
                        // for a null value, so a missing property selects case 0.
                        string strAttributes = ResourceStrings.GetKey(2612);
                        switch (Convert.ToInt32(mo[ResourceStrings.GetKey(408791)]))
                        {
                            case 0:
                                strAttributes = ResourceStrings.GetKey(2603);
                                break;
                            case 1:
                                strAttributes = ResourceStrings.GetKey(408818);
                                break;
                            case 2:
                                strAttributes = ResourceStrings.GetKey(408829);
                                break;
                            case 3:
                                strAttributes = ResourceStrings.GetKey(408850);
                                break;
                            case 4:
                                strAttributes = ResourceStrings.GetKey(408863);
                                break;
                            case 5:
                                strAttributes = ResourceStrings.GetKey(408884);
                                break;
                            case 6:
                                strAttributes = ResourceStrings.GetKey(408917);
                                break;
                            case 7:
                                strAttributes = ResourceStrings.GetKey(408934);
                                break;
                            case 8:
                                strAttributes = ResourceStrings.GetKey(408967);
                                break;
                        }

                        // Same scheme for the second code: only 0, 1 and 2 have labels, and any
                        // other value keeps the default.
                        string strType = ResourceStrings.GetKey(2612);
                        switch (Convert.ToInt32(mo[ResourceStrings.GetKey(112881)]))
                        {
                            case 0:
                                strType = ResourceStrings.GetKey(36927);
                                break;
                            case 1:
                                strType = ResourceStrings.GetKey(33297);
                                break;
                            case 2:
                                strType = ResourceStrings.GetKey(97286);
                                break;
                        }

                        // The row is built off-table and added only after every column is filled.
                        // An exception while filling it leaves it out of DriveTable and ends the
                        // loop through the outer catch.
                        DataRow dr = DriveTable.NewRow();
                        // Running row number shared across calls: the compound assignment adds the
                        // step to RowCount2 and yields the new value, so if RowCount2 starts at n
                        // the first row shows n plus one step.
                        dr[ResourceStrings.GetKey(6583)] = String.Format(ResourceStrings.GetKey(2774), (object)(RowCount2 += Constants.GetResourceId(101296)));
                        dr[ResourceStrings.GetKey(111861)] = mo[ResourceStrings.GetKey(10902)];
                        dr[ResourceStrings.GetKey(98740)] = mo[ResourceStrings.GetKey(98740)];
                        dr[ResourceStrings.GetKey(9518)] = strAttributes;
                        dr[ResourceStrings.GetKey(112881)] = strType;
                        dr[ResourceStrings.GetKey(113011)] = mo[ResourceStrings.GetKey(113011)];
                        dr[ResourceStrings.GetKey(113054)] = mo[ResourceStrings.GetKey(113054)];
                        dr[ResourceStrings.GetKey(113077)] = mo[ResourceStrings.GetKey(113077)];
                        dr[ResourceStrings.GetKey(62335)] = mo[ResourceStrings.GetKey(62335)];

                        string strDate = String.Empty;
                        try
                        {
                            // A null property leaves the cell as an empty string. A value the DMTF
                            // converter cannot parse is swallowed by the empty catch, with the
                            // same result.
                            if (mo[ResourceStrings.GetKey(112910)] != null)
                            {
                                DateTime firstDate = ManagementDateTimeConverter.ToDateTime(mo[ResourceStrings.GetKey(112910)].ToString());
                                strDate = firstDate.ToLocalTime().ToString(ResourceStrings.GetKey(405163));
                            }
                        }
                        catch { }
                        dr[ResourceStrings.GetKey(112910)] = strDate;

                        // Reset before each date so a failed parse does not carry over the
                        // previous column's text.
                        strDate = String.Empty;
                        try
                        {
                            if (mo[ResourceStrings.GetKey(112941)] != null)
                            {
                                DateTime secondDate = ManagementDateTimeConverter.ToDateTime(mo[ResourceStrings.GetKey(112941)].ToString());
                                strDate = secondDate.ToLocalTime().ToString(ResourceStrings.GetKey(405163));
                            }
                        }
                        catch { }
                        dr[ResourceStrings.GetKey(112941)] = strDate;

                        strDate = String.Empty;
                        try
                        {
                            if (mo[ResourceStrings.GetKey(112970)] != null)
                            {
                                DateTime thirdDate = ManagementDateTimeConverter.ToDateTime(mo[ResourceStrings.GetKey(112970)].ToString());
                                strDate = thirdDate.ToLocalTime().ToString(ResourceStrings.GetKey(405163));
                            }
                        }
                        catch { }
                        dr[ResourceStrings.GetKey(112970)] = strDate;

                        // Rows.Add raises the DataTable's change events, so any grid bound to it
                        // sees each drive as it is added.
                        DriveTable.Rows.Add(dr);
                    }
                }
                catch (ManagementException me)
                {
                    // The access error is matched by text in the exception. Any other
                    // ManagementException is reported in a message box, and the method
                    // still returns the final status.
                    if (me.ToString().Contains(ResourceStrings.GetKey(343246)))
                    {
                        // Control.Invoke runs ShowPlaceholder on the thread that owns messageLabel
                        // and waits for it to finish. This path shows no message box.
                        Owner.messageLabel.Invoke(new Action(ShowPlaceholder));
                    }
                    else
                    {
                        MessageBox.Show(String.Concat(ResourceStrings.GetKey(408984), me.ToString()));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(String.Concat(ResourceStrings.GetKey(408984), e.ToString()));
                }

                // Reached after a full pass and after either catch block, so rows added before an
                // error stay in DriveTable.
                return Constants.GetResourceId(101300);
            }
        }
    }
}

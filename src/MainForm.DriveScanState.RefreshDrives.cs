/*
 * Runs a WMI query for one machine and user, walks each returned object and appends one row per
 * change in a 64-bit value to PageTable, filling drive icon, media label, dates and lookup-derived
 * text. Cancellation is polled at several checkpoints, and each returns its own code from
 * Constants.GetResourceId. The instance state carries values between rows and between calls:
 * LastFreeSpace, RowCount2, DriveIcon and Aliases. Owner.ProgressInfo is given Scope4 before each
 * lookup. WMI and general failures are reported on the UI instead of being thrown.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;


namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DriveScanState
        {
            /// <summary>
            /// Returns an int code, never throws out of the method. A null query result, each
            /// cancellation checkpoint, and the final fall-through each use a different resource
            /// id. Rows added before an early return stay in PageTable.
            /// </summary>
            public int RefreshDrives()
            {
                try
                {
                    // The fourth argument is true only when that resource id is non-zero. The
                    // query runs before any cancellation check, so a cancel issued during it is
                    // only seen afterwards.
                    ManagementObjectCollection m_Result = LicenseManager.QueryWmi(MachineName, UserName, ClassName, Constants.GetResourceId(100208) != 0, EnumOptions);
                    // Throwing and catching at once turns a pending cancel into a plain return
                    // code. The same pattern recurs below, each time with a distinct code so the
                    // caller can tell which stage stopped the scan.
                    if (CancelToken.IsCancellationRequested == true)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(100212);
                        }
                    }
                    // A null collection ends the scan before Scope4 is built or any row is
                    // touched.
                    if (m_Result == null)
                    {

                        return Constants.GetResourceId(100216);
                    }
                    // Built once per call and handed to Owner.ProgressInfo for every row, so the
                    // lookups below run against the same machine and user as the query.
                    Scope4 = new ManagementScope(string.Format(ResourceStrings.GetKey(144837), MachineName, UserName));
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = null;

                    // The finally block below disposes this enumerator on every exit, including
                    // the early returns from cancellation checkpoints.
                    enumerator = m_Result.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            ManagementObject result = (ManagementObject)enumerator.Current;
                            if (CancelToken.IsCancellationRequested == true)
                            {
                                try
                                {
                                    CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(100220);
                                }
                            }
                            // Each result carries two embedded objects. info supplies most columns
                            // and related supplies the last few.
                            ManagementBaseObject info = (ManagementBaseObject)result[ResourceStrings.GetKey(404941)];
                            ManagementBaseObject related = (ManagementBaseObject)result[ResourceStrings.GetKey(404957)];

                            if (CancelToken.IsCancellationRequested == true)
                            {
                                try
                                {
                                    CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(100224);
                                }
                            }

                            // Objects whose info lacks this property add no row at all.
                            if (info[ResourceStrings.GetKey(108363)] != null)
                            {
                                FreeSpace = Convert.ToInt64(info[ResourceStrings.GetKey(108363)]);
                                // Only a change from the previous value adds a row. With
                                // LastFreeSpace at 500, an object reporting 500 is skipped and one
                                // reporting 700 adds a row and sets LastFreeSpace to 700.
                                // LastFreeSpace is a field, so it also carries over into the next
                                // call.
                                if (FreeSpace != LastFreeSpace)
                                {
                                    LastFreeSpace = FreeSpace;
                                    DataRow dr = PageTable.NewRow();
                                    // RowCount2 is advanced before it is concatenated, so the
                                    // label shows the new count. The counter persists across
                                    // calls.
                                    dr[ResourceStrings.GetKey(6583)] = string.Concat(ResourceStrings.GetKey(2774), RowCount2 += Constants.GetResourceId(100228));
                                    // Reset for every row so a missing type property does not
                                    // reuse the previous row's type. In that case the icon column
                                    // is left unset.
                                    DriveType = (uint)Constants.GetResourceId(100232);
                                    if (info[ResourceStrings.GetKey(404966)] != null)
                                    {
                                        DriveType = Convert.ToUInt32(info[ResourceStrings.GetKey(404966)]);
                                        uint driveType = DriveType;
                                        // Three type codes map to specific bitmaps. Any other
                                        // value falls back to IconBitmapHolder.Icon.
                                        if (driveType == (uint)Constants.GetResourceId(100236))
                                        {
                                            DriveIcon = LocalResources.Hard_Drive1;
                                        }
                                        else if (driveType == (uint)Constants.GetResourceId(100240))
                                        {
                                            DriveIcon = LocalResources.Network_Drive1;
                                        }
                                        else if (driveType == (uint)Constants.GetResourceId(100244))
                                        {
                                            DriveIcon = LocalResources.Optical_Drive1;
                                        }
                                        else
                                        {
                                            DriveIcon = IconBitmapHolder.Icon;
                                        }
                                        dr[ResourceStrings.GetKey(3070)] = DriveIcon;
                                    }

                                    // When the property is present but matches none of the four
                                    // codes, an empty string is written. When it is absent, the
                                    // column is not set.
                                    string mediaLabel = "";
                                    if (info[ResourceStrings.GetKey(404983)] != null)
                                    {
                                        uint mediaType = Convert.ToUInt32(info[ResourceStrings.GetKey(404983)]);
                                        if (mediaType == (uint)Constants.GetResourceId(100252))
                                        {
                                            mediaLabel = ResourceStrings.GetKey(405006);
                                        }
                                        else if (mediaType == (uint)Constants.GetResourceId(100256))
                                        {
                                            mediaLabel = ResourceStrings.GetKey(405025);
                                        }
                                        else if (mediaType == (uint)Constants.GetResourceId(100260))
                                        {
                                            mediaLabel = ResourceStrings.GetKey(405038);
                                        }
                                        else if (mediaType == (uint)Constants.GetResourceId(100264))
                                        {
                                            mediaLabel = ResourceStrings.GetKey(405049);
                                        }
                                        dr[ResourceStrings.GetKey(71220)] = mediaLabel;
                                    }

                                    dr[ResourceStrings.GetKey(108161)] = info[ResourceStrings.GetKey(108161)] != null ? info[ResourceStrings.GetKey(108161)] : "";
                                    // The value is a CIM datetime string converted to local time.
                                    // A parse failure is swallowed and the column stays unset.
                                    if (info[ResourceStrings.GetKey(32937)] != null)
                                    {
                                        try
                                        {
                                            DateTime installDate = ManagementDateTimeConverter.ToDateTime(Convert.ToString(info[ResourceStrings.GetKey(32937)]));
                                            dr[ResourceStrings.GetKey(108178)] = installDate.ToLocalTime();
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // Taken from the FileSystem field, not from the WMI object.
                                    dr[ResourceStrings.GetKey(108195)] = FileSystem != null ? FileSystem : "";
                                    dr[ResourceStrings.GetKey(108210)] = info[ResourceStrings.GetKey(405064)] != null ? info[ResourceStrings.GetKey(405064)] : "";
                                    dr[ResourceStrings.GetKey(14201)] = info[ResourceStrings.GetKey(14201)] != null ? info[ResourceStrings.GetKey(14201)] : "";
                                    dr[ResourceStrings.GetKey(108223)] = info[ResourceStrings.GetKey(108223)] != null ? info[ResourceStrings.GetKey(108223)] : (object)Constants.GetResourceId(100268);
                                    // This reads info directly, not the row. A null property
                                    // therefore yields 0 from Convert.ToUInt32, not the default
                                    // written one line above.
                                    uint statusCode = Convert.ToUInt32(info[ResourceStrings.GetKey(108223)]);
                                    string lookupKey = info[ResourceStrings.GetKey(108242)] != null ? Convert.ToString(info[ResourceStrings.GetKey(108242)]) : "";
                                    dr[ResourceStrings.GetKey(108242)] = lookupKey;
                                    // The scope must be assigned before QueryWmiValue so the
                                    // lookup targets the queried machine.
                                    Owner.ProgressInfo.Scope = Scope4;
                                    DisplayName = Owner.ProgressInfo.QueryWmiValue(lookupKey);
                                    dr[ResourceStrings.GetKey(108263)] = DisplayName;
                                    // Uses the same value as FreeSpace. Aliases is a field, so the
                                    // formatter below sees the value computed for this row.
                                    if (info[ResourceStrings.GetKey(108363)] != null)
                                    {
                                        Aliases = Owner.ProgressInfo.QueryWmiProperties(Convert.ToInt64(info[ResourceStrings.GetKey(108363)]));
                                    }
                                    // The text written depends on Owner.IsPaused. When it is set,
                                    // the message is built from the display name, status code,
                                    // drive type and aliases. Otherwise Owner.ExportFileName is
                                    // written.
                                    dr[ResourceStrings.GetKey(10934)] = Owner.IsPaused ? Owner.ProgressInfo.FormatSystemMessage(DisplayName, statusCode, DriveType, Aliases) : Owner.ExportFileName;
                                    dr[ResourceStrings.GetKey(108284)] = related[ResourceStrings.GetKey(108284)] != null ? related[ResourceStrings.GetKey(108284)] : (object)Constants.GetResourceId(100272);
                                    if (related[ResourceStrings.GetKey(108307)] != null)
                                    {
                                        try
                                        {
                                            DateTime relatedDate = ManagementDateTimeConverter.ToDateTime(Convert.ToString(related[ResourceStrings.GetKey(108307)]));
                                            dr[ResourceStrings.GetKey(108307)] = relatedDate.ToLocalTime();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    dr[ResourceStrings.GetKey(108334)] = related[ResourceStrings.GetKey(108334)] != null ? related[ResourceStrings.GetKey(108334)] : "";
                                    dr[ResourceStrings.GetKey(108363)] = related[ResourceStrings.GetKey(108363)] != null ? related[ResourceStrings.GetKey(108363)] : (object)Constants.GetResourceId(100276);

                                    // The row is committed before the last checkpoint, so a cancel
                                    // here still leaves it in the table.
                                    PageTable.Rows.Add(dr);
                                    if (CancelToken.IsCancellationRequested == true)
                                    {
                                        try
                                        {
                                            CancelToken.ThrowIfCancellationRequested();
                                        }
                                        catch (OperationCanceledException)
                                        {
                                            return Constants.GetResourceId(100280);
                                        }
                                    }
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
                catch (ManagementException err)
                {
                    // The invalid-namespace case is matched on the exception text and shown on the
                    // label. Any other ManagementException is shown in a message box, and both fall
                    // through to the final return code.
                    if (Convert.ToString(err).Contains("System.Management.ManagementException: Invalid namespace "))
                    {
                        {
                            // A worker thread cannot touch the label directly. When InvokeRequired
                            // is true, ShowFailure is run on the UI thread instead of setting the
                            // text here.
                            var withBlock = Owner.messageLabel;
                            if (withBlock.InvokeRequired)
                            {
                                withBlock.Invoke(new Action(ShowFailure));
                            }
                            else
                            {
                                withBlock.Cursor = System.Windows.Forms.Cursors.Default;
                                withBlock.Text = "Error: Cannot Invoke methods in CIM provider";
                            }
                        }
                    }
                    else
                    {
                        // Any other ManagementException is shown with its full ToString text,
                        // including the stack trace.
                        MessageBox.Show("Details: " + Environment.NewLine + Convert.ToString(err));
                    }
                }
                catch (Exception problem)
                {
                    // Non-WMI errors, such as conversion failures on property values, end the scan
                    // with a message box. Rows already added remain in the table.
                    MessageBox.Show("Details: " + Environment.NewLine + Convert.ToString(problem));
                }

                // Normal completion of the loop also reaches this return. It therefore shares this
                // code with the caught-exception paths.
                return Constants.GetResourceId(100284);
            }
        }
    }
}

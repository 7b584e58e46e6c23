/*
 * Runs a WMI query through LicenseManager.QueryWmi using the state's connection scope, query text,
 * language and options, and copies each returned object into a new row of Table. Most columns take
 * the object's property value unchanged, while the status property is mapped to a text label and
 * two datetime properties become local date strings. The cancellation token is checked once after
 * the query and again before each row, and the method returns a different code for each way it can
 * stop early. Errors are reported to the user, after which the method returns the same code as a
 * normal finish.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class QueryState
        {
            /// <summary>
            /// Needs ConnectionScope, QueryText, QueryLanguage, Options, Table, CancelToken and
            /// Owner set beforehand. RowCount keeps growing across rows, and StatusText is
            /// overwritten for each row, so afterwards it holds the last row's value.
            /// </summary>
            public int PopulateRows()
            {
                ManagementObjectCollection results;
                ManagementObject item;
                DataRow row;
                DateTime date;
                try
                {
                    // The boolean argument is true only when GetResourceId(102052) yields a
                    // nonzero value.
                    results = LicenseManager.QueryWmi(ConnectionScope, QueryText, QueryLanguage, Constants.GetResourceId(102052) != 0, Options);
                    // ThrowIfCancellationRequested is caught at once, so cancellation reaches the
                    // caller as a return code rather than an exception; no rows have been added at
                    // this point.
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(102056);
                        }
                    }
                    if (results == null)
                    {
                        // A null collection returns its own code and leaves Table untouched.
                        return Constants.GetResourceId(102060);
                    }
                    foreach (ManagementObject managementObject in results)
                    {
                        item = managementObject;
                        // Checked before each object, so rows already added for earlier objects
                        // remain in Table when this code is returned.
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(102064);
                            }
                        }
                        row = Table.NewRow();
                        // RowCount is increased before its new value is appended to the text, so
                        // each row's first cell shows the count that includes that row.
                        row[ResourceStrings.GetKey(6583)] = ResourceStrings.GetKey(2774) + (RowCount = RowCount + Constants.GetResourceId(102068));
                        row[ResourceStrings.GetKey(10902)] = item[ResourceStrings.GetKey(10902)];
                        row[ResourceStrings.GetKey(113366)] = item[ResourceStrings.GetKey(113366)];
                        row[ResourceStrings.GetKey(67090)] = item[ResourceStrings.GetKey(67090)];
                        row[ResourceStrings.GetKey(942)] = item[ResourceStrings.GetKey(942)];
                        row[ResourceStrings.GetKey(113393)] = item[ResourceStrings.GetKey(113393)];
                        row[ResourceStrings.GetKey(98675)] = item[ResourceStrings.GetKey(98675)];
                        StatusText = "";
                        // Convert.ToUInt32 turns a null property into 0, which then takes the case
                        // 0 branch.
                        uint status = Convert.ToUInt32(item[ResourceStrings.GetKey(113410)]);
                        // Values 1 and 2 leave StatusText empty, as does any value that matches no
                        // case here or in the inner switch.
                        switch (status)
                        {
                            case 0:
                                StatusText = ResourceStrings.GetKey(412661);
                                break;
                            case 1:
                            case 2:
                                break;
                            case 3:
                                StatusText = ResourceStrings.GetKey(59752);
                                break;
                            case 4:
                                StatusText = ResourceStrings.GetKey(412676);
                                break;
                            case 5:
                                StatusText = ResourceStrings.GetKey(412703);
                                break;
                            case 6:
                                StatusText = ResourceStrings.GetKey(412722);
                                break;
                            case 7:
                                StatusText = ResourceStrings.GetKey(188927);
                                break;
                            default:
                                // The subtraction is unsigned, so a status below the offset wraps
                                // to a large number that matches no case and leaves the text
                                // empty; if the offset were N, status N+1 would pick the second
                                // label.
                                switch (status - Constants.GetResourceId(102072))
                                {
                                    case 0:
                                        StatusText = ResourceStrings.GetKey(412751);
                                        break;
                                    case 1:
                                        StatusText = ResourceStrings.GetKey(412762);
                                        break;
                                    case 2:
                                        StatusText = ResourceStrings.GetKey(412783);
                                        break;
                                }
                                break;
                        }

                        row[ResourceStrings.GetKey(113410)] = StatusText;
                        // ToDateTime expects a management datetime string; a null property leaves
                        // its cell empty.
                        if (item[ResourceStrings.GetKey(113433)] != null)
                        {
                            date = ManagementDateTimeConverter.ToDateTime(item[ResourceStrings.GetKey(113433)].ToString());
                            // DateTime.ToString formats with the current culture, so the cell text
                            // depends on the machine's settings.
                            row[ResourceStrings.GetKey(113433)] = date.ToString();
                        }
                        if (item[ResourceStrings.GetKey(112910)] != null)
                        {
                            date = ManagementDateTimeConverter.ToDateTime(item[ResourceStrings.GetKey(112910)].ToString());
                            row[ResourceStrings.GetKey(112910)] = date.ToString();
                        }
                        row[ResourceStrings.GetKey(113454)] = item[ResourceStrings.GetKey(113454)];
                        row[ResourceStrings.GetKey(113475)] = item[ResourceStrings.GetKey(113475)];
                        row[ResourceStrings.GetKey(10934)] = item[ResourceStrings.GetKey(10934)];
                        // A row is added only after all its columns are filled, so an exception
                        // partway through leaves that row out while earlier rows stay in Table.
                        Table.Rows.Add(row);
                    }
                }
                catch (ManagementException managementException)
                {
                    // Only one exact error message updates the label; any other
                    // ManagementException is reported in a message box.
                    if (managementException.Message == ResourceStrings.GetKey(343246))
                    {
                        Label label = Owner.messageLabel;
                        // Invoke runs UpdateMessageLabel on the thread that owns the label and
                        // waits for it to finish.
                        label.Invoke(new Action(UpdateMessageLabel));
                    }
                    else
                    {
                        // The exception text is shown after a fixed prefix taken from the
                        // resources.
                        MessageBox.Show(string.Concat(ResourceStrings.GetKey(404659), managementException.Message));
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(string.Concat(ResourceStrings.GetKey(404659), exception.Message));
                }
                // Reached after a full enumeration and also after either catch block, so this
                // return value alone does not tell success from a reported error.
                return Constants.GetResourceId(102076);
            }
        }
    }
}

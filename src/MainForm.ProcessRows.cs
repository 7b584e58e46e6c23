/*
 * Fills PageTable with one row per object returned by LicenseManager.QueryWmi for ComputerName,
 * Namespace and FilterText, copying process properties such as name, ID, path and creation date.
 * CancelToken is checked once after the query and again before each row, and each check returns
 * its own code. PageIndex is shared state that advances per row and numbers the "#" column. An
 * exception is shown in a message box, and control then falls through to the final return.
 */
using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class LoadPageContext
        {
            public int FillTable()
            {
                try
                {
                    var processes = LicenseManager.QueryWmi(
                        ComputerName, Namespace, FilterText,
                        Constants.GetResourceId(104476) != 0);
                    // Throwing and catching at once turns cancellation into a return code instead
                    // of letting the exception reach the caller.
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (System.OperationCanceledException)
                        {
                            return Constants.GetResourceId(104480);
                        }
                    }

                    if (processes == null) return Constants.GetResourceId(104484);
                    // RowCount holds the full query count before any row is added, so it stays the
                    // same even if the loop stops early.
                    RowCount = processes.Count;
                    using (var enumerator = processes.GetEnumerator())
                        while (enumerator.MoveNext())
                        {
                            var process = (System.Management.ManagementObject)enumerator.Current;
                            if (CancelToken.IsCancellationRequested)
                            {
                                try
                                {
                                    CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (System.OperationCanceledException)
                                {
                                    return Constants.GetResourceId(104488);
                                }
                            }

                            var row = PageTable.NewRow();
                            // PageIndex is updated first and the row receives the new value.
                            row["#"] = (PageIndex = PageIndex + Constants.GetResourceId(104492));
                            row["Name"] = process["Name"];
                            row["ProcessID"] = process["ProcessID"];
                            row["ExecutablePath"] = process["ExecutablePath"];
                            // A string value is read as a WMI date string, and any other value
                            // goes to Convert.ToDateTime.
                            var date = process["CreationDate"] is string created
                                ? System.Management.ManagementDateTimeConverter.ToDateTime(created)
                                : Convert.ToDateTime(process["CreationDate"]);
                            row["CreationDate"] = date.ToString();
                            row["CommandLine"] = process["CommandLine"];
                            row["WriteOperationCount"] = process["WriteOperationCount"];
                            row["ThreadCount"] = process["ThreadCount"];
                            row["Priority"] = process["Priority"];
                            // A null property makes the bool cast throw, which the outer catch
                            // handles, leaving earlier rows in the table.
                            row["Status"] = (bool)process[ResourceStrings.GetKey(416274)] ? "Unknown" : ResourceStrings.GetKey(117031);
                            PageTable.Rows.Add(row);
                        }
                }
                catch (System.Exception ex)
                {
                    var result = System.Windows.Forms.MessageBox.Show("Error getting process"
                        + ex.Message);
                }

                // Both success and a caught exception reach this return.
                return Constants.GetResourceId(104496);
            }
        }
    }
}

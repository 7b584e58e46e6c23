/*
 * Fills a DataTable with performance-counter health-check rows read from a WMI query.
 * LoadContext16 holds the query inputs, the target table, a cancellation token and a running
 * serial counter in fields that must be set before LoadRows is called. LoadRows runs the query,
 * turns each returned object into one row, and stops early when cancellation is requested. Errors
 * are shown in a message box rather than thrown, and every path returns 0, so callers learn the
 * outcome only from the table's contents.
 */
#region NameSpaces

using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.IO;
using System.Threading.Tasks;
using System.Data;
using System.Threading;

#endregion

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadContext16
        {
            public System.Int32 RowCount;
            /// <summary>
            /// Serial counter used for the SNo column; it is never reset here, so numbering
            /// continues from its current value across calls.
            /// </summary>
            public System.Int32 RowCount2;
            public System.String SearchText;
            public System.String Query;
            public System.String WmiNamespace;
            public System.Data.DataTable ResultTable;
            public System.Windows.Forms.DataGridView Grid;
            public System.Threading.CancellationToken CancelToken;
            public System.Management.EnumerationOptions Options;
            public System.Threading.Tasks.Task<System.Int32> LoadTask;
            public MainForm Owner;
            public LoadContext16()
            {
            }

            public System.Int32 LoadRows()
            {
                try
                {
                    // The query result is read only after this call returns, and a null collection
                    // produces no rows and a return of 0.
                    System.Management.ManagementObjectCollection collection = LicenseManager.QueryWmi(SearchText, Query, WmiNamespace, true, Options);
                    // Cancellation is checked once after the query and again before each row;
                    // either check returns 0 and leaves any rows already added in ResultTable.
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (System.OperationCanceledException)
                        {
                            return 0;
                        }
                    }

                    if (collection == null)
                        return 0;
                    foreach (System.Management.ManagementObject item in collection)
                    {
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (System.OperationCanceledException)
                            {
                                return 0;
                            }
                        }
                        // Each object's "get_Value" property is cast to an embedded object, and
                        // that object supplies every column of the row.
                        System.Management.ManagementBaseObject counterInfo = (System.Management.ManagementBaseObject)item["get_Value"];
                        System.Management.ManagementBaseObject valueInfo = (System.Management.ManagementBaseObject)item["get_Value"];
                        System.Data.DataRow DataTableRow = ResultTable.NewRow();
                        // Pre-increment means a counter starting at 0 gives the first row "1" and
                        // the second "2".
                        DataTableRow["SNo"] = (++RowCount2).ToString();
                        DataTableRow["PerformanceCounter"] = counterInfo["Name"];
                        DataTableRow["Minimum"] = counterInfo["Min Threshhold"];
                        try
                        {
                            // A missing or non-numeric maximum leaves the Maximum column unset
                            // instead of aborting the row; a value such as "95" becomes 95.0.
                            if (counterInfo["Max Threshhold"] != null)
                            {
                                DataTableRow["Maximum"] = Convert.ToDouble(counterInfo["Max Threshhold"].ToString());
                            }
                        }
                        catch
                        {
                        }

                        // Null Current Value, DataGroup and Category become empty strings, while
                        // Minimum and Status are copied as they are.
                        DataTableRow["Current Value"] = valueInfo["get_Value"] != null ? valueInfo["get_Value"] : "";
                        DataTableRow["Status"] = valueInfo["Status"];
                        DataTableRow["DataGroup"] = valueInfo["DataGroup"] != null ? valueInfo["DataGroup"] : "";
                        DataTableRow["Category"] = valueInfo["Counter"] != null ? valueInfo["Counter"] : "";
                        ResultTable.Rows.Add(DataTableRow);
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure from the query, a cast or a column lookup ends the loop here,
                    // and rows added before it stay in the table.
                    System.Windows.Forms.MessageBox.Show("Error in retriving Group Health Check \n" + "\n" + ex.Message);
                }

                return 0;
            }
        }
    }
}

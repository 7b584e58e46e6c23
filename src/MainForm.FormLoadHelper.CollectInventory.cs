/*
 * Runs a WMI query against Host for ClassName filtered by Filter, then turns each returned object
 * into a new row of Table. Each row gets a running number from RowIndex, one property of an
 * embedded secondary object, several date properties of an embedded primary object converted to
 * DateTime strings, and one more primary property. Cancellation is checked after the query and
 * before each object, and a different code is returned at each point. TotalCount and RowIndex are
 * state kept on this helper.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Management;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.ServiceProcess;
    using System.DirectoryServices;
    using System.DirectoryServices.AccountManagement;
    using System.Windows.Forms;
    using System.Runtime.Caching;

    public sealed partial class MainForm : Form
    {
        private sealed partial class FormLoadHelper
        {
            public int CollectInventory()
            {
                try
                {
                    // The last argument is true only when the looked-up id is nonzero.
                    ManagementObjectCollection results = App.LicenseManager.QueryWmi(Host, ClassName, Filter, Constants.GetResourceId(102944) != 0);
                    // Throwing and catching at once turns a pending cancellation into a return
                    // code, so no exception leaves the method.
                    if (Cancellation.IsCancellationRequested)
                    {
                        try
                        {
                            Cancellation.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(102948);
                        }
                    }
                    if (results == null)
                    {
                        return Constants.GetResourceId(102952);
                    }
                    // This is set before the loop, so it counts every result even when
                    // cancellation stops the loop partway, and rows already added stay in Table.
                    this.TotalCount = results.Count;

                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = results.GetEnumerator();
                    try
                    {
                        // Each key gives one name that is used both as the primary object's
                        // property and as the Table column.
                        int[] dateKeys = new int[] { 128441, 128470, 128294, 128309, 128259, 128342, 128406 };
                        while (enumerator.MoveNext())
                        {
                            ManagementObject item = (ManagementObject)enumerator.Current;
                            if (Cancellation.IsCancellationRequested)
                            {
                                try
                                {
                                    Cancellation.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(102956);
                                }
                            }
                            ManagementBaseObject primary = (ManagementBaseObject)item[ResourceStrings.GetKey(414344)];
                            ManagementBaseObject secondary = (ManagementBaseObject)item[ResourceStrings.GetKey(414349)];
                            DataRow row = Table.NewRow();
                            // RowIndex is increased before it is formatted, so the first row shows
                            // the start value plus the step.
                            row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (object)(this.RowIndex = this.RowIndex + Constants.GetResourceId(102960)));
                            row[ResourceStrings.GetKey(10902)] = secondary[ResourceStrings.GetKey(10902)];
                            foreach (int dateKey in dateKeys)
                            {
                                string columnName = ResourceStrings.GetKey(dateKey);
                                // Missing dates are skipped, which leaves that column at its
                                // default value.
                                if (primary[columnName] != null)
                                {
                                    // A value that is not in DMTF form makes the converter throw,
                                    // which ends the loop and goes to the outer catch.
                                    DateTime date = ManagementDateTimeConverter.ToDateTime(Convert.ToString(primary[columnName]));
                                    row[columnName] = date.ToString();
                                }
                            }
                            row[ResourceStrings.GetKey(128375)] = primary[ResourceStrings.GetKey(414356)];
                            Table.Rows.Add(row);
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            // The enumerator is disposed even when the method returns early after
                            // a cancellation.
                            enumerator.Dispose();
                        }
                    }
                }
                catch (Exception error)
                {
                    // Errors are only shown in a message box, and the method then reaches the same
                    // return as a run that finished.
                    MessageBox.Show(string.Concat(ResourceStrings.GetKey(414389), error.Message));
                }
                return Constants.GetResourceId(102964);
            }
        }
    }
}

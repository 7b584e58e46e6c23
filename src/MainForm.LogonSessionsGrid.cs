/*
 * Holds two nested MainForm state classes that work with data fetched through WMI.
 * CountSearchState.LoadRows queries the machine named by AppSettings.CurrentLabel, checks its
 * cancellation token before and during enumeration, and appends one DataRow per returned object to
 * ResultTable while advancing the shared RowIndex counter. GridSearchState.WriteOutput runs after
 * a load task and reads that task's Status. It resets the owner form's buttons and filter box,
 * writes a timing message, and fills OutputBox from LineBuffer when EndLine passes a threshold.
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
        private sealed partial class GridSearchState
        {
            /// <summary>
            /// Shows the collected output and resets the controls after the search.
            /// </summary>
            public void WriteOutput()
            {
                // The form's cancellation source is replaced with Holder44's before any control
                // state changes.
                Owner.cancellationSource = Holder44.TokenSource;
                Owner.Options3.isBusy = Constants.GetResourceId(106452) != 0;
                Owner.Options3.Enabled = Constants.GetResourceId(106456) != 0;

                // The task status is compared as an integer against a resource id, so which status
                // selects this branch depends on that id.
                if ((int)LoadTask.Status == Constants.GetResourceId(106460))
                {
                    Owner.HintLabel2.Text = "";
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(106464) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(106468) != 0);
                }

                // The status label is rebuilt from EndLine on every path, whatever the task
                // status.
                Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(EndLine);

                if ((int)LoadTask.Status != Constants.GetResourceId(106472))
                {
                    // OutputBox is restyled, filled and focused only when EndLine exceeds this
                    // threshold, and the save and cancel buttons change only then.
                    if (EndLine > Constants.GetResourceId(106476))
                    {
                        SelfHolder88.Invoke(OutputBox, Owner.HighlightColor);
                        Holder1132.Invoke(OutputBox, SelfHolder392.Get());
                        // The whole text is replaced by LineBuffer's contents rather than appended
                        // to.
                        OutputBox.Text = LineBuffer.ToString();
                        Owner.logSaveButton.Enabled = Constants.GetResourceId(106480) != 0;
                        Owner.cancelButton.Enabled = Constants.GetResourceId(106484) != 0;
                        OutputBox.Focus();
                    }

                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(106488) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(106492) != 0);
                }

                // The filter box and status caption are updated last, after both status branches.
                SelfHolder08.Invoke(Owner.FilterBox, Constants.GetResourceId(106496) != 0);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
        }

        private sealed partial class CountSearchState
        {
            /// <summary>
            /// Object count of the last non-null query result, stored before any rows are read.
            /// </summary>
            public int RowCount;
            /// <summary>
            /// Running row number, incremented before each row is formatted; it is not reset here,
            /// so numbering continues across calls.
            /// </summary>
            public int RowIndex;
            public DataTable ResultTable;
            public DataGridView Grid;
            public CancellationToken Cancellation;
            public Task<int> CountTask;
            public MainForm Owner;

            /// <summary>
            /// Queries the remote machine and adds one row per returned object.
            /// </summary>
            public int LoadRows()
            {
                try
                {
                    // An exception thrown by the query is caught below, so no rows are added.
                    ManagementObjectCollection oColl = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(419812), ResourceStrings.GetKey(419821), Constants.GetResourceId(106500) != 0);

                    // A cancellation noticed right after the query returns a code before the null
                    // check or any row work.
                    if (Cancellation.IsCancellationRequested) //user canceled task?
                    {
                        try
                        {
                            Cancellation.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException) { return Constants.GetResourceId(106504); } //task canceled
                    }

                    if (oColl == null)
                        return Constants.GetResourceId(106508);

                    RowCount = oColl.Count;
                    foreach (ManagementObject oMgmtObj in oColl)
                    {
                        // Checked once per object, so rows added before the cancellation stay in
                        // ResultTable.
                        if (Cancellation.IsCancellationRequested) //user canceled task?
                        {
                            try
                            {
                                Cancellation.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException) { return Constants.GetResourceId(106512); } //task canceled
                        }

                        DataRow oRow = ResultTable.NewRow();
                        // The increment happens inside the argument, so the formatted number is
                        // the updated RowIndex.
                        oRow[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (object)(RowIndex = RowIndex + Constants.GetResourceId(106516)));
                        // Each column is filled from the WMI property of the same key.
                        oRow[ResourceStrings.GetKey(10902)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(10902));
                        oRow[ResourceStrings.GetKey(141971)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(141971));
                        oRow[ResourceStrings.GetKey(141998)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(141998));
                        oRow[ResourceStrings.GetKey(142027)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(142027));
                        oRow[ResourceStrings.GetKey(142979)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(142979));
                        oRow[ResourceStrings.GetKey(142058)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(142058));
                        oRow[ResourceStrings.GetKey(142091)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(142091));
                        oRow[ResourceStrings.GetKey(942)] = oMgmtObj.GetPropertyValue(ResourceStrings.GetKey(942));
                        ResultTable.Rows.Add(oRow);
                    }
                }
                catch (Exception e)
                {
                    // Any failure is shown to the user, and the method then falls through to the
                    // normal return code.
                    MessageBox.Show(e.Message);
                }

                // The same code is returned after a full enumeration and after a caught exception.
                return Constants.GetResourceId(106520);
            }
        }
    }
}

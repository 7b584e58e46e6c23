/*
 * Builds a plain-text report from a WMI query and then shows it on the owning form. BuildReport
 * runs the query for ClassName and appends one formatted block per returned object to ReportText.
 * It checks CancelToken before and after each block and returns early if cancellation is
 * requested. UpdateView reads ProcessTask.Status, ReportText and RowCount, so it presents whatever
 * BuildReport has accumulated and sets the form's buttons, colours and status text to match.
 * GridUpdateState holds the equivalent working data for a grid load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class ExportState
        {
            /// <summary>
            /// Returns an int code from one of three exits: cancellation before a block,
            /// cancellation after a block, or the end of the method. A ManagementException falls
            /// through to the final return, so the caller gets the same code as for a completed
            /// run.
            /// </summary>
            public int BuildReport()
            {
                try
                {
                    ManagementObjectCollection results = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(870), ClassName);
                    // RowCount holds the total number of results from the query, not the number of
                    // blocks written, so a cancelled run still reports the full count.
                    RowCount = results.Count;
                    ReportText.Append(AppSettings.FormatLogLine(ResourceStrings.GetKey(387861)));
                    foreach (ManagementObject item in results)
                    {
                        // When the token is already cancelled, ThrowIfCancellationRequested throws
                        // at once and the catch turns the exception into a return code. Any blocks
                        // already appended stay in ReportText.
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(94304);
                            }
                        }

                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(66674), item[ResourceStrings.GetKey(9518)])).AppendLine();
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(387908), item[ResourceStrings.GetKey(10902)]));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(66733), item[ResourceStrings.GetKey(10934)])).AppendLine();
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(387963), item[ResourceStrings.GetKey(388022)]));

                        // The integer property minus a constant offset indexes Labels. A value
                        // that lands outside Labels throws an index exception, which the
                        // ManagementException handler does not catch, so it leaves the method.
                        int labelIndex = Convert.ToInt32(item[ResourceStrings.GetKey(51938)]) - Constants.GetResourceId(94308);
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388051), Labels[labelIndex]));

                        // The property is read as an int and multiplied by a double factor before
                        // formatting, so the printed value can carry a fractional part.
                        double scaled = Convert.ToInt32(item[ResourceStrings.GetKey(388181)]) * Constants.GetDouble(94312);
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388106), scaled)).AppendLine();

                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388210), item[ResourceStrings.GetKey(388265)]));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388300), item[ResourceStrings.GetKey(388355)]));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388382), item[ResourceStrings.GetKey(388437)])).AppendLine();

                        // ToString is called only on a present value, so a null property is
                        // printed as empty and its scaled form as zero.
                        object firstSize = item[ResourceStrings.GetKey(388591)];
                        // The string form is parsed with the current culture, divided by a
                        // constant divisor, then rounded to a constant number of digits using a
                        // MidpointRounding mode cast from an int.
                        double firstRounded = Math.Round(Convert.ToDouble(firstSize?.ToString()) / Constants.GetDouble(94320), Constants.GetResourceId(94328), (MidpointRounding)Constants.GetResourceId(94332));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388488), firstSize, firstRounded));

                        object secondSize = item[ResourceStrings.GetKey(388721)];
                        double secondRounded = Math.Round(Convert.ToDouble(secondSize?.ToString()) / Constants.GetDouble(94336), Constants.GetResourceId(94344), (MidpointRounding)Constants.GetResourceId(94348));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388618), secondSize, secondRounded)).AppendLine();

                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388756), item[ResourceStrings.GetKey(388831)]));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388854), item[ResourceStrings.GetKey(388929)])).AppendLine();
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(388952), item[ResourceStrings.GetKey(389007)]));
                        ReportText.AppendLine(string.Format(ResourceStrings.GetKey(389032), item[ResourceStrings.GetKey(53982)]));
                        // The date stamp closes each object's block in the report.
                        ReportText.AppendLine(AppSettings.DateStamp);

                        // This second check lets a cancel requested while a block was being
                        // written stop the loop before the next object, keeping the finished
                        // block.
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(94352);
                            }
                        }
                    }
                }
                catch (ManagementException x)
                {
                    // A failed query or property read is shown to the user, and the method then
                    // returns the normal end code.
                    MessageBox.Show(x.Message);
                }

                return Constants.GetResourceId(94356);
            }

            /// <summary>
            /// Resets the form's busy and pager state, then applies the report to the output
            /// controls depending on ProcessTask.Status.
            /// </summary>
            public void UpdateView()
            {
                Owner.cancellationSource = LoadPhases.Idle;
                Owner.Pager.isBusy = Constants.GetResourceId(94360) != 0;
                Owner.Pager.Enabled = Constants.GetResourceId(94364) != 0;
                // The task status is compared as an int against constant codes, so which branch
                // runs depends on those values.
                if ((int)ProcessTask.Status == Constants.GetResourceId(94368))
                {
                    Owner.loadButton.Visible = Constants.GetResourceId(94372) != 0;
                    Owner.browseButton2.Visible = Constants.GetResourceId(94376) != 0;
                }
                if ((int)ProcessTask.Status != Constants.GetResourceId(94380))
                {
                    Owner.OutputBox.ForeColor = Owner.HighlightColor;
                    Owner.OutputBox.BackColor = SystemColors.Window;
                    Owner.OutputBox.Text = ReportText.ToString();
                    // Runs after Text is assigned, so the highlighting applies to the new report
                    // text.
                    LicenseManager.HighlightMatches(Owner.OutputBox, ResourceStrings.GetKey(67170), Owner.HeadingColor, Constants.GetResourceId(94384) != 0, Constants.GetResourceId(94388) != 0);
                    Owner.CopyButton2.Enabled = Constants.GetResourceId(94392) != 0;
                    Owner.CopyButton.Enabled = Constants.GetResourceId(94396) != 0;
                    Owner.OutputBox.Focus();
                    // The timing message uses RowCount, which is the query's total count.
                    Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(RowCount);
                    Owner.loadButton.Visible = Constants.GetResourceId(94400) != 0;
                    Owner.browseButton2.Visible = Constants.GetResourceId(94404) != 0;
                }
                // This line and the status text below run whatever the task status is.
                Owner.pageSizeBox.Visible = Constants.GetResourceId(94408) != 0;
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Color.ForestGreen);
            }
        }

        private sealed partial class GridUpdateState
        {
            /// <summary>
            /// RowCount, ColumnCount, Table, Grid, CancelToken and LoadTask carry the data, target
            /// grid, cancellation token and running task for a grid load, and Owner gives access to
            /// the form.
            /// </summary>
            public int RowCount;
            public int ColumnCount;
            public DataTable Table;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

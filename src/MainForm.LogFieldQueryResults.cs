/*
 * Runs a log query through a COM query object, collects one field from each returned record into a
 * string list, and then shows that worker's lists in combo boxes once its task has finished. Run
 * returns a status code. On an access denial it first shows a message and sets the wait-cursor
 * flag. The three handler classes each hold a worker and its task. Each one reads the task's
 * result and binds one of the worker's lists to a combo box. It then writes a count label and
 * enables the combo when it has enough items. CalculationState only carries fields for a separate
 * load.
 */
using Interop.MSUtil;
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LogQueryRunner
        {
            public int Run()
            {
                // The class id comes from a resource string. The cast runs before the try, so a
                // failure to create or cast the object is not caught by the handlers below.
                LogQueryClass logQuery = (LogQueryClass)Activator.CreateInstance(
                        Type.GetTypeFromCLSID(new Guid(ResourceStrings.GetKey(402693))));

                ILogRecordset recordset = null;

                ILogRecord record = null;

                try
                {
                    recordset = logQuery.Execute(QueryText, null);
                    // The end is tested before each record is read, so an empty recordset adds
                    // nothing to Results.
                    while (!recordset.atEnd())
                    {
                        record = recordset.getRecord();
                        // Each record contributes exactly one string, the value of the field whose
                        // id is looked up here.
                        Results.Add(record.getValueEx(Constants.GetResourceId(98168)).ToString());
                        // Without this call the loop would read the same record again and never
                        // end.
                        recordset.moveNext();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // An access denial returns its own status code, which the handlers compare
                    // against the constants they look up.
                    MessageBox.Show(ResourceStrings.GetKey(403586));
                    Application.UseWaitCursor = Constants.GetResourceId(98172) != 0;
                    return Constants.GetResourceId(98176);
                }
                catch (Exception)
                {
                }

                // Any other exception also reaches this point, so Run returns this code along with
                // whatever records were added before it.
                return Constants.GetResourceId(98180);
            }
        }

        private sealed class FirstQueryState
        {
            public LogQueryRunner Worker;
            public Task<int> QueryTask;

            public void UpdateItemCount()
            {
                // The cancellation source is cleared before the result is checked, so it is
                // cleared whatever the outcome.
                Worker.Owner.cancellationSource = null;
                // Reading Result waits for the task to finish, so this method belongs after the
                // query task has ended.
                if (QueryTask.Result != Constants.GetResourceId(98184))
                {
                    Worker.Owner.levelComboBox.DataSource = Worker.PrimaryFields;
                    // The label reads prefix, count, suffix; with 12 items it shows the prefix,
                    // then 12, then the suffix.
                    Worker.Owner.lastRunLabel.Text = string.Concat(ResourceStrings.GetKey(81505),
                            Worker.Owner.levelComboBox.Items.Count,
                            ResourceStrings.GetKey(81508));
                    // The combo is enabled and given a selection only when its count exceeds the
                    // looked-up threshold.
                    if (Worker.Owner.levelComboBox.Items.Count > Constants.GetResourceId(98188))
                    {
                        Worker.Owner.levelComboBox.Enabled = Constants.GetResourceId(98192) != 0;
                        Worker.Owner.levelComboBox.SelectedIndex = Constants.GetResourceId(98196);
                    }
                }
            }
        }

        private sealed class ErrorCountUpdater
        {
            public LogQueryRunner Worker;
            public Task<int> QueryTask;

            /// <summary>
            /// Follows the same steps as UpdateItemCount but uses the secondary list and filter
            /// combo, and leaves the cancellation source as it is.
            /// </summary>
            public void UpdateErrorCount()
            {
                if (QueryTask.Result != Constants.GetResourceId(98200))
                {
                    Worker.Owner.filterCombo.DataSource = Worker.SecondaryFields;
                    Worker.Owner.authorLabel.Text = string.Concat(ResourceStrings.GetKey(81505),
                            Worker.Owner.filterCombo.Items.Count,
                            ResourceStrings.GetKey(81508));
                    if (Worker.Owner.filterCombo.Items.Count > Constants.GetResourceId(98204))
                    {
                        Worker.Owner.filterCombo.Enabled = Constants.GetResourceId(98208) != 0;
                        Worker.Owner.filterCombo.SelectedIndex = Constants.GetResourceId(98212);
                    }
                }
            }
        }

        private sealed class ResultHandler
        {
            public LogQueryRunner Worker;
            public Task<int> QueryTask;

            public void HandleResult()
            {
                // An exception is reported first; the cancellation message is shown only when
                // there is no exception.
                if (QueryTask.Exception != null)
                {
                    MessageBox.Show(string.Concat(ResourceStrings.GetKey(403661), QueryTask.Exception.Message));
                }
                else if (QueryTask.IsCanceled)
                {
                    MessageBox.Show(ResourceStrings.GetKey(403708));
                }

                // A bad end rebuilds the form: it switches to the overview tab and then builds the
                // window's controls anew, as the other loads do.
                if (QueryTask.Result == Constants.GetResourceId(98216))
                {
                    Worker.Owner.mainTabs.SelectedTab = Worker.Owner.overviewTab;
                    Worker.Owner.InitializeControls2();
                    // This is set after InitializeControls2, so the value applies to the controls
                    // as they stand after the rebuild.
                    Worker.Owner.fileTypeCombo.Enabled = Constants.GetResourceId(98220) != 0;
                }

                // This test is separate from the one above, so a single result can trigger both
                // the rebuild and the binding.
                if (QueryTask.Result != Constants.GetResourceId(98224))
                {
                    Worker.Owner.groupCombo.DataSource = Worker.Results;
                    Worker.Owner.statusTextLabel.Text = string.Concat(ResourceStrings.GetKey(81505),
                            Worker.Owner.groupCombo.Items.Count,
                            ResourceStrings.GetKey(81508));
                    if (Worker.Owner.groupCombo.Items.Count > Constants.GetResourceId(98228))
                    {
                        Worker.Owner.groupCombo.Enabled = Constants.GetResourceId(98232) != 0;
                        Worker.Owner.groupCombo.SelectedIndex = Constants.GetResourceId(98236);
                    }
                }
            }
        }

        private sealed partial class CalculationState
        {
            /// <summary>
            /// Holds the inputs and targets for one load: a caption, one icon per entry kind, the
            /// grid and table to fill, the cancellation token, the running task and the form.
            /// </summary>
            public string Caption;
            public Bitmap ErrorIcon;
            public Bitmap StopIcon;
            public Bitmap InfoIcon;
            public Bitmap DefaultIcon;
            public Bitmap AuditSuccessIcon;
            public Bitmap AuditFailureIcon;
            public DataGridView Grid;
            public DataTable ResultsTable;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

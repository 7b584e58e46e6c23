/*
 * Drives the form's event-log views. StartQueries resets the three selector combos and launches up
 * to three background queries against the host passed as sender. All three queries share one
 * LogQueryRunner and one cancellation token, and each task gets its own completion handler.
 * QueryEventLogs runs a WMI query for the log named in fileTypeCombo and falls back to resolving a
 * display name through EventLog.GetEventLogs. It writes the result into two labels and records the
 * name in lastResult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Start the background log queries for the selected host
        /// </summary>
        /// <param name="sender"></param>
        private void StartQueries(object sender)
        {
            string host;
            string scope;
            CancellationToken token;
            TaskRunner2 runner;
            // One runner is shared by all three queries, and its lists and query texts are filled
            // on the UI thread. Each task therefore reads text assigned before its own StartNew
            // call.
            LogQueryRunner worker = new LogQueryRunner();
            worker.Owner = this;
            // Convert.ToString returns an empty string for a null sender, so a null sender fails
            // every host check below and starts no query.
            host = Convert.ToString(sender);
            worker.PrimaryFields = new List<string>();
            worker.SecondaryFields = new List<string>();
            worker.Results = new List<string>();

            // Each selector is emptied so entries from a previous host are not mixed with new
            // results.
            levelComboBox.Text = string.Empty;
            levelComboBox.Items.Clear();
            levelComboBox.Enabled = Constants.GetResourceId(26848) != 0;

            filterCombo.Text = string.Empty;
            filterCombo.Items.Clear();
            filterCombo.Enabled = Constants.GetResourceId(26852) != 0;

            groupCombo.Text = string.Empty;
            groupCombo.Items.Clear();
            groupCombo.Enabled = Constants.GetResourceId(26856) != 0;

            scope = string.Format(ResourceStrings.GetKey(76459), AppSettings.CurrentLabel, host);
            // Each call replaces the stored source with a fresh one. Its token goes to every
            // StartNew below, so a cancellation before a task begins leaves that task cancelled
            // without running.
            cancellationSource = new CancellationTokenSource();
            token = cancellationSource.Token;
            runner = new TaskRunner2();

            worker.FirstQueryText = string.Concat(ResourceStrings.GetKey(76482), scope, ResourceStrings.GetKey(76553));
            if (host != "" && NetworkInterface.GetIsNetworkAvailable())
            {
                FirstQueryState firstQuery = new FirstQueryState();
                firstQuery.Worker = worker;
                // The holder carries both the worker and the task, so UpdateItemCount, registered
                // through ContinueOnSuccess, can read them.
                firstQuery.QueryTask = Task.Factory.StartNew<int>(new Func<int>(worker.RunFirstQuery), token);
                runner.ContinueOnSuccess(firstQuery.QueryTask, new Action(firstQuery.UpdateItemCount));
            }
            // When the network is down the method stops here, so SecondQueryText and QueryText are
            // not assigned on this call.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return;
            }

            worker.SecondQueryText = string.Concat(ResourceStrings.GetKey(76600), scope, ResourceStrings.GetKey(76665));
            if (host != "" && NetworkInterface.GetIsNetworkAvailable())
            {
                ErrorCountUpdater secondQuery = new ErrorCountUpdater();
                secondQuery.Worker = worker;
                secondQuery.QueryTask = Task.Factory.StartNew<int>(new Func<int>(worker.RunSecondQuery), token);
                runner.ContinueOnSuccess(secondQuery.QueryTask, new Action(secondQuery.UpdateErrorCount));
            }

            worker.QueryText = string.Concat(ResourceStrings.GetKey(76706), scope, ResourceStrings.GetKey(76777));
            // Network availability is checked again before each launch because it can change
            // between them.
            if (host != "" && NetworkInterface.GetIsNetworkAvailable())
            {
                ResultHandler thirdQuery = new ResultHandler();
                thirdQuery.Worker = worker;
                thirdQuery.QueryTask = Task.Factory.StartNew<int>(new Func<int>(worker.Run), token);
                runner.ContinueOnSuccess(thirdQuery.QueryTask, new Action(thirdQuery.HandleResult));
            }
        }

        /// <summary>
        /// Read the file details of the selected event log and show them in the labels
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>The log name that was queried</returns>
        private string QueryEventLogs(object sender)
        {
            string wmiNamespace = ResourceStrings.GetKey(870);
            int count = Constants.GetResourceId(26860);
            string logName = fileTypeCombo.Text;
            string query = string.Format(ResourceStrings.GetKey(76824), logName);
            // Both labels get a placeholder first, so a failed or empty query does not leave the
            // previous log's values showing.
            detailLabel3.Text = ResourceStrings.GetKey(1827);
            rowCountLabel.Text = ResourceStrings.GetKey(1827);
            try
            {
                ManagementObjectCollection results = LicenseManager.QueryWmi(AppSettings.CurrentLabel, wmiNamespace, query);
                // A failed query has already been reported and returns no collection.
                if (results == null)
                {
                    // lastResult is updated on this early return too, so it matches the returned
                    // name.
                    lastResult = logName;
                    return logName;
                }
                count = results.Count;
                // When the direct query returns more rows than the threshold, the labels are
                // rewritten for each row, and only the last row's values remain.
                if (count > Constants.GetResourceId(26864))
                {
                    foreach (ManagementObject item in results)
                    {
                        detailLabel3.Text = string.Format(ResourceStrings.GetKey(29344), item[ResourceStrings.GetKey(77016)]);
                        rowCountLabel.Text = string.Format(ResourceStrings.GetKey(29344), LicenseManager.FormatByteSize(Convert.ToSingle(item[ResourceStrings.GetKey(6712)].ToString())));
                    }
                }
                else
                {
                    // Otherwise the combo text is treated as a display name. If it matches a log
                    // whose internal Log name differs, that internal name is queried and returned
                    // instead.
                    EventLog[] logs = EventLog.GetEventLogs();
                    for (int i = Constants.GetResourceId(26868); i < logs.Length; i += Constants.GetResourceId(26872))
                    {
                        EventLog log = logs[i];
                        if (string.Equals(log.LogDisplayName, fileTypeCombo.Text))
                        {
                            logName = log.Log;
                            query = string.Format(ResourceStrings.GetKey(76824), logName);
                            results = LicenseManager.QueryWmi(AppSettings.CurrentLabel, wmiNamespace, query);
                            if (results != null)
                            foreach (ManagementObject item in results)
                            {
                                detailLabel3.Text = string.Format(ResourceStrings.GetKey(29344), item[ResourceStrings.GetKey(77016)]);
                                rowCountLabel.Text = string.Format(ResourceStrings.GetKey(29344), LicenseManager.FormatByteSize(Convert.ToSingle(item[ResourceStrings.GetKey(6712)].ToString())));
                            }
                            // The scan stops at the first matching display name, even when its
                            // query returned null.
                            break;
                        }
                    }
                }
            }
            catch (ManagementException ex)
            {
                // The WMI error message replaces the form caption and is shown in a message box.
                // The method then still records and returns the current logName.
                this.Text = ex.Message;
                MessageBox.Show(this.Text);
            }
            lastResult = logName;
            return logName;
        }
    }
}

/*
 * Runs a WMI query against a host, with the supplied user name and domain, and turns the returned
 * objects into either a text report or rows of a DataTable. RefreshContext.RunQuery fills Report
 * and RecordCount, and its integer result code is later read by ApplyResult through Task.Result to
 * decide how the owning form's labels, buttons, output box and focus are updated.
 * LoadState5.FillTable runs the same kind of query and adds one Results row per object, numbering
 * rows through RowIndex. Both query methods check the cancellation token before and during the
 * loop, and show any exception in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form
	{
	    private sealed partial class RefreshContext
	    {
	        /// <summary>
	        /// Returns one of several result codes: one for cancellation right after the query, one
	        /// for a null collection, one for cancellation during the loop, and one for a finished
	        /// loop or a caught exception.
	        /// </summary>
	        public int RunQuery()
	        {
	            try
	            {
	                ManagementObjectCollection objectCollection = LicenseManager.QueryWmi(this.Host, this.UserName, this.Domain, Constants.GetResourceId(103864) != 0);

	                // The throw is caught immediately, so cancellation reaches the caller only as
	                // a distinct return code, never as an exception.
	                if (this.CancelToken.IsCancellationRequested)
	                {
	                    try
	                    {
	                        this.CancelToken.ThrowIfCancellationRequested();
	                    }
	                    catch (OperationCanceledException)
	                    {
	                        return Constants.GetResourceId(103868);
	                    }
	                }

	                if (objectCollection == null) return Constants.GetResourceId(103872);

	                // RecordCount is the full collection size, set before the loop, so it stays at
	                // that value even if the loop is later cancelled.
	                this.RecordCount = objectCollection.Count;

	                // The header lines are written only when the count exceeds the threshold, so
	                // an empty or small result produces no header.
	                if (this.RecordCount > Constants.GetResourceId(103876))
	                {
	                    this.Report.Append(AppSettings.FormatLogLine(ResourceStrings.GetKey(415357)));
	                    this.Report.Append(string.Concat(ResourceStrings.GetKey(415412) + this.ServerName, Environment.NewLine, Environment.NewLine));
	                }

	                foreach (ManagementObject manObject in objectCollection)
	                {
	                    if (this.CancelToken.IsCancellationRequested)
	                    {
	                        try
	                        {
	                            this.CancelToken.ThrowIfCancellationRequested();
	                        }
	                        catch (OperationCanceledException)
	                        {
	                            return Constants.GetResourceId(103880);
	                        }
	                    }

	                    this.Report.Append(string.Concat(ResourceStrings.GetKey(415467) + manObject[ResourceStrings.GetKey(160201)], Environment.NewLine));

	                    // The property is parsed from its WMI DMTF date-time string; a null
	                    // property makes ToString throw, which ends the loop through the outer
	                    // catch with a partial Report.
	                    DateTime creationTime = ManagementDateTimeConverter.ToDateTime(manObject[ResourceStrings.GetKey(415585)].ToString());

	                    this.Report.Append(string.Concat(ResourceStrings.GetKey(415526) + creationTime.ToString(ResourceStrings.GetKey(106)), Environment.NewLine));
	                    this.Report.Append(string.Concat(ResourceStrings.GetKey(415622) + manObject[ResourceStrings.GetKey(160921)], Environment.NewLine, Environment.NewLine));
	                }
	            }
	            catch (Exception ex)
	            {
	                MessageBox.Show(ResourceStrings.GetKey(415681) + ex.ToString());
	            }

	            // After a caught exception the method still returns the same code as a completed
	            // loop, so ApplyResult treats that partial report like a finished one.
	            return Constants.GetResourceId(103884);
	        }

	        /// <summary>
	        /// Reading this.Task.Result blocks until RunQuery has finished, and each comparison
	        /// reads that same stored code.
	        /// </summary>
	        public void ApplyResult()
	        {
	            this.Owner.Progress.AutoSizeEnabled = Constants.GetResourceId(103888) != 0;
	            this.Owner.Progress.Enabled = Constants.GetResourceId(103892) != 0;

	            // On this result, the message update is marshalled through Invoke onto the label's
	            // thread, and the method returns before the status text at the end is set.
	            if (this.Task.Result == Constants.GetResourceId(103896))
	            {
	                StatusUpdate status = new StatusUpdate();

	                status.State = this;

	                this.Owner.cancellationSource = Holder44.TokenSource;
	                // The message text depends on the current UI culture name; only the matching
	                // culture includes the host name.
	                status.Message = CultureInfo.CurrentUICulture.Name == ResourceStrings.GetKey(404465) ? ResourceStrings.GetKey(404692) + this.Host : ResourceStrings.GetKey(404472);

	                this.Owner.messageLabel.Invoke(new Action(status.AppendMessage));

	                return;
	            }

	            this.Owner.cancellationSource = Holder44.TokenSource;

	            // The label is cleared only when it still shows this one specific text, so other
	            // messages are kept.
	            if (this.Owner.messageLabel.Text == ResourceStrings.GetKey(192616))
	            {
	                this.Owner.messageLabel.Text = "";
	            }

	            if (this.Task.Result == Constants.GetResourceId(103900))
	            {
	                this.Owner.InitializeControls2();

	                return;
	            }

	            if (this.Task.Result == Constants.GetResourceId(103904))
	            {
	                this.Owner.messageLabel.Text = "";
	                this.Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(this.RecordCount);

	                // The output box, filter panel and manual buttons change only when the record
	                // count exceeds the threshold; the load and browse buttons below are set
	                // regardless.
	                if (this.RecordCount > Constants.GetResourceId(103908))
	                {
	                    this.Owner.FilterPanel.Enabled = Constants.GetResourceId(103912) != 0;
	                    this.OutputBox.BackColor = this.Owner.HighlightColor;
	                    this.OutputBox.Cursor = System.Windows.Forms.Cursors.IBeam;
	                    this.OutputBox.Text = this.Report.ToString();

	                    // The apply and reset buttons depend on the length of the report text
	                    // shown, not on the record count.
	                    if (this.OutputBox.Text.Length > Constants.GetResourceId(103916))
	                    {
	                        this.Owner.manualApplyButton.Enabled = Constants.GetResourceId(103920) != 0;
	                        this.Owner.manualResetButton.Enabled = Constants.GetResourceId(103924) != 0;
	                    }
	                }

	                this.Owner.loadButton.Enabled = Constants.GetResourceId(103928) != 0;
	                this.Owner.browseButton2.Enabled = Constants.GetResourceId(103932) != 0;
	            }

	            // SecondarySearchBox takes focus first; selectedItem is focused only when the
	            // search box is hidden.
	            if (this.Owner.SecondarySearchBox.Visible)
	            {
	                this.Owner.SecondarySearchBox.Value2.Focus();
	            }
	            else if (this.Owner.selectedItem.Visible)
	            {
	                this.Owner.selectedItem.Value2.Focus();
	            }

	            this.Owner.SetStatusText(ResourceStrings.GetKey(29012), Color.Black);
	        }

	        /// <summary>
	        /// Captures the message and context so that Invoke can run a parameterless Action.
	        /// </summary>
	        private sealed class StatusUpdate
	        {
	            public string Message;
	            public RefreshContext State;

	            public void AppendMessage()
	            {
	                this.State.Owner.messageLabel.Cursor = System.Windows.Forms.Cursors.Default;
	                this.State.Owner.messageLabel.Text = this.Message;
	            }
	        }
	    }

	    private sealed partial class LoadState5
	    {
	        public int RowCount;

	        /// <summary>
	        /// RowIndex is not reset here, so row labels keep counting across calls that share this
	        /// instance.
	        /// </summary>
	        public int RowIndex;

	        public string Host;

	        public string UserName;

	        public string Domain;

	        public DataTable Results;

	        public DataGridView Grid;

	        public CancellationToken CancelToken;

	        public Task<int> LoadTask;

	        public MainForm Owner;

	        public int FillTable()
	        {
	            try
	            {
	                ManagementObjectCollection objectCollection = LicenseManager.QueryWmi(this.Host, this.UserName, this.Domain, Constants.GetResourceId(103936) != 0);

	                if (this.CancelToken.IsCancellationRequested)
	                {
	                    try
	                    {
	                        this.CancelToken.ThrowIfCancellationRequested();
	                    }
	                    catch (OperationCanceledException)
	                    {
	                        return Constants.GetResourceId(103940);
	                    }
	                }

	                if (objectCollection == null) return Constants.GetResourceId(103944);

	                this.RowCount = objectCollection.Count;

	                foreach (ManagementObject manObject in objectCollection)
	                {
	                    if (this.CancelToken.IsCancellationRequested)
	                    {
	                        try
	                        {
	                            this.CancelToken.ThrowIfCancellationRequested();
	                        }
	                        catch (OperationCanceledException)
	                        {
	                            return Constants.GetResourceId(103948);
	                        }
	                    }

	                    DataRow newRow = this.Results.NewRow();

	                    // The compound assignment increments RowIndex before concatenation, so the
	                    // label uses the new value; starting from 0 with step k, the first row
	                    // gets the prefix followed by k.
	                    newRow[ResourceStrings.GetKey(6583)] = ResourceStrings.GetKey(2774) + (this.RowIndex += Constants.GetResourceId(103952));

	                    newRow[ResourceStrings.GetKey(132503)] = manObject[ResourceStrings.GetKey(132773)];
	                    newRow[ResourceStrings.GetKey(10934)] = manObject[ResourceStrings.GetKey(10934)];

	                    DateTime creationTime = ManagementDateTimeConverter.ToDateTime(manObject[ResourceStrings.GetKey(132998)].ToString());

	                    // The parsed creation time is stored converted to UTC.
	                    newRow[ResourceStrings.GetKey(62350)] = creationTime.ToUniversalTime();

	                    newRow[ResourceStrings.GetKey(132528)] = manObject[ResourceStrings.GetKey(132528)];
	                    newRow[ResourceStrings.GetKey(132545)] = manObject[ResourceStrings.GetKey(132545)];
	                    // The value is unboxed as uint before the int cast; any other boxed type
	                    // throws InvalidCastException, which the outer catch handles and the loop
	                    // stops.
	                    newRow[ResourceStrings.GetKey(132576)] = (int)(uint)manObject[ResourceStrings.GetKey(132576)] == Constants.GetResourceId(103956) ? ResourceStrings.GetKey(415716) : ResourceStrings.GetKey(413477);

	                    // The row is added only after every column is set, so a row that throws
	                    // partway through is left out of Results.
	                    this.Results.Rows.Add(newRow);
	                }
	            }
	            catch (Exception ex)
	            {
	                // Only the exception message is shown here, while RunQuery shows the full
	                // exception text.
	                MessageBox.Show(ResourceStrings.GetKey(415737) + ex.Message);
	            }

	            return Constants.GetResourceId(103960);
	        }
	    }
	}
}

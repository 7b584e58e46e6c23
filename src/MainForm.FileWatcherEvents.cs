/*
 * Connects a directory monitor to this form and records what it reports in a list view and a text
 * log. StartWatching checks that the path typed in excludeTextBox exists, builds a FileWatcher
 * from that path, a checkbox and configured values, stores the resulting DirectoryMonitor in
 * dataPump, and then calls SetWatcherEvents. Handlers defined elsewhere receive the monitor's
 * events. PostLogEntry moves each log entry onto the UI thread so that AddLogEntry can update
 * isBusy2, OutputBox and footerLabel. OpenSelectedItem acts on the path shown in the selected row.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Attaches or detaches the same fourteen bindings, and does nothing while dataPump is
        /// null. Detaching with a fresh delegate works because delegates compare equal by target
        /// and method. Each call with true adds another subscription, so a handler attached twice
        /// runs twice per event.
        /// </summary>
        private void SetWatcherEvents(bool enable)
        {
            if (this.dataPump != null)
            {
                if (enable)
                {
                    // All eight file-level notifications share ReportExportError; the remaining
                    // six events each go to their own handler.
                    this.dataPump.FileCreated += new HolderEventHandler(ReportExportError);
                    this.dataPump.FileChanged += new HolderEventHandler(ReportExportError);
                    this.dataPump.AttributesChanged += new HolderEventHandler(ReportExportError);
                    this.dataPump.SizeChanged += new HolderEventHandler(ReportExportError);
                    this.dataPump.FileDeleted += new HolderEventHandler(ReportExportError);
                    this.dataPump.FileModified += new HolderEventHandler(ReportExportError);
                    this.dataPump.LastWriteChanged += new HolderEventHandler(ReportExportError);
                    this.dataPump.LastAccessChanged += new HolderEventHandler(ReportExportError);
                    this.dataPump.ItemCreated += new HolderEventHandler(ReportSyncError);
                    this.dataPump.ItemDeleted += new HolderEventHandler(ReportAccessError);
                    this.dataPump.Started += new HolderEventHandler(ReportParseError);
                    this.dataPump.Error += new HolderEventHandler(ReportSaveError);
                    this.dataPump.Renamed += new HolderEventHandler(ReportLoadError);
                    this.dataPump.FilterChanged += new HolderEventHandler(ShowPathStatus);
                }
                else
                {
                    this.dataPump.FileCreated -= new HolderEventHandler(ReportExportError);
                    this.dataPump.FileChanged -= new HolderEventHandler(ReportExportError);
                    this.dataPump.AttributesChanged -= new HolderEventHandler(ReportExportError);
                    this.dataPump.SizeChanged -= new HolderEventHandler(ReportExportError);
                    this.dataPump.FileDeleted -= new HolderEventHandler(ReportExportError);
                    this.dataPump.FileModified -= new HolderEventHandler(ReportExportError);
                    this.dataPump.LastWriteChanged -= new HolderEventHandler(ReportExportError);
                    this.dataPump.LastAccessChanged -= new HolderEventHandler(ReportExportError);
                    this.dataPump.ItemCreated -= new HolderEventHandler(ReportSyncError);
                    this.dataPump.ItemDeleted -= new HolderEventHandler(ReportAccessError);
                    this.dataPump.Started -= new HolderEventHandler(ReportParseError);
                    this.dataPump.Error -= new HolderEventHandler(ReportSaveError);
                    this.dataPump.Renamed -= new HolderEventHandler(ReportLoadError);
                    this.dataPump.FilterChanged -= new HolderEventHandler(ShowPathStatus);
                }
            }
        }

        /// <summary>
        /// The return value always comes from one of two configured flags: the first is kept when
        /// the path is missing and the second replaces it when the monitor is built. It is not
        /// derived from the monitor itself.
        /// </summary>
        private bool StartWatching()
        {
            bool started = Constants.GetResourceId(24756) != 0;
            // Either an existing directory or an existing file is accepted. Otherwise a message is
            // shown and dataPump keeps whatever it held before.
            if (Directory.Exists(this.excludeTextBox.Text) || File.Exists(this.excludeTextBox.Text))
            {
                FileWatcher options = new FileWatcher();
                // The notify filter and change types are configured integers cast straight to
                // their enum flags, so any bit pattern passes through unchecked.
                options.NotifyFilter = (NotifyFilters)Constants.GetResourceId(24760);
                options.IncludeSubdirectories = this.exactMatchCheck.Checked;
                options.ChangeTypes = (WatcherChangeTypes)Constants.GetResourceId(24764);
                options.WatchForErrors = Constants.GetResourceId(24768) != 0;
                options.WatchForDisposed = Constants.GetResourceId(24772) != 0;
                options.Path = this.excludeTextBox.Text;
                options.Filter = ResourceStrings.GetKey(72625);
                // The configured value is cast to uint, so a negative number would wrap to a large
                // buffer size.
                options.BufferKilobytes = (uint)Constants.GetResourceId(24776);
                options.CheckInterval = Constants.GetResourceId(24780);
                // This replaces any earlier monitor reference without detaching that monitor's
                // handlers first.
                this.dataPump = new DirectoryMonitor(options);
                // A configured flag decides whether handlers are attached or detached on the new
                // monitor.
                SetWatcherEvents(Constants.GetResourceId(24784) != 0);
                started = Constants.GetResourceId(24788) != 0;
            }
            else
            {
                MessageBox.Show(ResourceStrings.GetKey(72632));
            }

            return started;
        }

        /// <summary>
        /// Does nothing unless the count of selected rows exceeds a configured threshold. The path
        /// is then read from one subitem of one selected row, both chosen by configured indexes.
        /// </summary>
        private void OpenSelectedItem(object sender, System.EventArgs e)
        {
            if (this.isBusy2.SelectedItems.Count > Constants.GetResourceId(24792))
            {
                System.Windows.Forms.ListViewItem selected = this.isBusy2.SelectedItems[Constants.GetResourceId(24796)];
                string path = selected.SubItems[Constants.GetResourceId(24800)].Text;

                if (path != "")
                {
                    try
                    {
                        // An existing file is passed, after a configured prefix, as arguments to a
                        // configured program. Any other path is reduced to its directory and
                        // handed to the shell; for example, C:\logs\a.txt becomes C:\logs.
                        if (File.Exists(path))
                        {
                            string arguments = ResourceStrings.GetKey(72812) + path;
                            System.Diagnostics.Process.Start(ResourceStrings.GetKey(72831), arguments);
                        }
                        else
                        {
                            string folder = Path.GetDirectoryName(path);
                            path = folder;
                            System.Diagnostics.Process.Start(path);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ResourceStrings.GetKey(72856) + ex);
                    }
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(72881));
                }
            }
        }

        /// <summary>
        /// Watcher events may arrive on a background thread. Invoke blocks that thread until
        /// AddLogEntry has run on the UI thread, and the argument array must keep AddLogEntry's
        /// parameter order.
        /// </summary>
        private void PostLogEntry(string changeType, string itemName, string affected)
        {
            if (this.isBusy2.InvokeRequired)
            {
                AddEntryInvoker handler = new AddEntryInvoker(AddLogEntry);
                object[] args = new object[Constants.GetResourceId(24804)];
                args[Constants.GetResourceId(24808)] = changeType;
                args[Constants.GetResourceId(24812)] = itemName;
                args[Constants.GetResourceId(24816)] = affected;
                this.Invoke(handler, args);
            }
            else
            {
                AddLogEntry(changeType, itemName, affected);
            }
        }

        /// <summary>
        /// Builds one list row from a formatted timestamp and three subitems, colours it by change
        /// type, appends a matching line to OutputBox, and then updates the row count in the
        /// footer.
        /// </summary>
        private void AddLogEntry(string changeType, string itemName, string affected)
        {
            System.Windows.Forms.ListViewItem entry = new System.Windows.Forms.ListViewItem();
            string stamp;
            DateTime now = DateTime.Now;
            entry.Text = now.ToString(ResourceStrings.GetKey(72966));
            entry.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(entry, changeType));
            entry.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(entry, itemName));
            entry.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(entry, affected));
            stamp = entry.Text;

            // Change types are matched by exact, case-sensitive string equality against four
            // configured strings. Any other value is shown in black.
            if (changeType == ResourceStrings.GetKey(72999))
            {
                // OutputBox has a single ForeColor, so it always shows the colour of the most
                // recent entry.
                this.OutputBox.ForeColor = Color.Green;
                entry.ForeColor = Color.Green;
            }
            else if (changeType == ResourceStrings.GetKey(62350))
            {
                this.OutputBox.ForeColor = Color.Blue;
                entry.ForeColor = Color.Blue;
            }
            else if (changeType == ResourceStrings.GetKey(73012))
            {
                this.OutputBox.ForeColor = Color.Red;
                entry.ForeColor = Color.Red;
            }
            else if (changeType == ResourceStrings.GetKey(73027))
            {
                this.OutputBox.ForeColor = Color.DarkOrange;
                entry.ForeColor = Color.DarkOrange;
            }
            else
            {
                this.OutputBox.ForeColor = Color.Black;
                entry.ForeColor = Color.Black;
            }

            System.Windows.Forms.RichTextBox output = this.OutputBox;
            string currentText = output.Text;
            string template = ResourceStrings.GetKey(73042);
            object[] values = new object[Constants.GetResourceId(24820)];
            values[Constants.GetResourceId(24824)] = stamp;
            values[Constants.GetResourceId(24828)] = changeType;
            values[Constants.GetResourceId(24832)] = itemName;
            values[Constants.GetResourceId(24836)] = affected;
            // The whole Text is reassigned for every entry, so the work done grows with the length
            // of the log. The template's placeholders must fit the four values, otherwise
            // string.Format throws.
            output.Text = currentText + string.Format(template, values) + Environment.NewLine;
            // The caret is moved to the end first so that ScrollToCaret brings the newest line
            // into view.
            this.OutputBox.SelectionStart = this.OutputBox.Text.Length;
            this.OutputBox.ScrollToCaret();
            this.isBusy2.Items.Add(entry);
            // Scrolls to the row whose index is the item count minus a configured offset.
            this.isBusy2.EnsureVisible(this.isBusy2.Items.Count - Constants.GetResourceId(24840));
            // The footer shows the total number of rows, formatted by a configured template.
            this.footerLabel.Text = string.Format(ResourceStrings.GetKey(73091), (object)this.isBusy2.Items.Count);
        }
    }
}

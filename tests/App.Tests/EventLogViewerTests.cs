using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class EventLogViewerTests
    {
        // The event log viewer: a keyword preset of the system log names its meaning; choosing a
        // log resets its details and then asks AppSettings for the target, as running the query
        // does; listing the logs meets the same stop inside the worker, so no names come back and
        // the box selects its first entry.
        [Fact]
        public void EventLogViewerRunsToWhereTheTargetIsNeeded()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ComboBox logs = Ui.Get<ComboBox>(form, "fileTypeCombo");
                logs.Items.AddRange(new object[] { "Application", ResourceStrings.GetKey(80628) });
                TextBox presets = Ui.Get<TextBox>(form, "limitTextBox");
                presets.Text = "crash";

                Exception choose = Record.Exception(() => logs.SelectedIndex = 1);
                Assert.IsType<TypeInitializationException>(choose);
                Assert.Equal(ResourceStrings.GetKey(1827), Ui.Get<Label>(form, "detailLabel3").Text);

                ComboBox filter = Ui.Get<ComboBox>(form, "filterCombo");
                filter.Items.Add("Disk");
                filter.SelectedIndex = 0;
                Assert.Equal(ResourceStrings.GetKey(81270), Ui.Get<Label>(form, "hostStatusLabel").Text);
                presets.Text = "bsod";
                Assert.Equal(ResourceStrings.GetKey(80645), Ui.Get<ToolTip>(form, "helpToolTip").GetToolTip(Ui.Get<Label>(form, "hintLabel6")));

                Button run = Ui.Get<Button>(form, "runQueryButton");
                Ui.Reveal(run);
                Assert.IsType<TypeInitializationException>(Record.Exception(() => run.PerformClick()));

                Ui.MenuItem(form, "eventLogsMenuItem", "Event log viewer").PerformClick();
                Assert.True(Ui.WaitFor(() => logs.SelectedIndex == 0, 5000));
                Assert.Equal(2, logs.Items.Count);
                form.Close();
            });
        }

        // Import of an exported log: a helper program of the test's own (found on PATH under the
        // hidden helper name) waits while the test writes the export file; the import reads it
        // with DataSet.ReadXml, deletes it and copies its columns, and stops at the second column
        // because the column step is a hidden number (zero), so the first name is added twice.
        [Fact]
        public void ImportReadsTheExportedXmlUpToTheColumnStep()
        {
            string dir = Path.Combine(Path.GetTempPath(), "eventlog-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string helper = Path.Combine(dir, ResourceStrings.GetKey(404225));
            string release = Path.Combine(dir, "release");
            File.WriteAllText(helper, "#!/bin/sh\nwhile [ ! -f '" + release + "' ]; do sleep 0.05; done\nexit 0\n");
            Process.Start("chmod", "+x '" + helper + "'").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                Ui.Run(() =>
                {
                    MainForm form = new MainForm();
                    form.Show();
                    Ui.Get<ComboBox>(form, "fileTypeCombo").Text = "Application";
                    Ui.MenuItem(form, "eventLogsMenuItem", "Import an exported event log").PerformClick();

                    object state = Ui.Get<object>(form, "importState");
                    Assert.True(Ui.WaitFor(() => Ui.Get<string>(state, "DisplayTitle") != null, 5000));
                    string export = Ui.Get<string>(state, "DisplayTitle");
                    File.WriteAllText(export, "<Events><Event><Level>Error</Level><Source>Disk</Source></Event>"
                        + "<Event><Level>Warning</Level><Source>Tcpip</Source></Event></Events>");
                    File.WriteAllText(release, "");
                    Task<int> import = Ui.Get<Task<int>>(state, "ImportTask");
                    Assert.True(Ui.WaitFor(() => import.IsCompleted, 10000));

                    Assert.IsType<DuplicateNameException>(import.Exception.InnerException);
                    Assert.False(File.Exists(export));
                    Assert.Equal(2, Ui.Get<DataSet>(state, "ImportedData").Tables[0].Rows.Count);
                    DataTable table = Ui.Get<DataTable>(state, "Table");
                    Assert.Equal("Level", Assert.Single(table.Columns.Cast<DataColumn>()).ColumnName);
                    form.Close();
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }
    }
}

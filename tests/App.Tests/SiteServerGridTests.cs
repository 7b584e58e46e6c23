using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    // The site-server grids of disks, processes, inventory and usage and the per-object schedule report, from the "Site server"
    // menu and the load button, run with the test's own server name and site code.
    public class SiteServerGridTests
    {
        private static MainForm Open(string server, string site)
        {
            return SiteServerTests.Open(server, site);
        }

        private static ToolStripItem Item(MainForm form, string text)
        {
            return SiteServerTests.Item(form, text);
        }

        private static void StopsAtFirstColumn(string caption, string server, bool hides)
        {
            SiteServerTests.StopsAtFirstColumn(caption, server, "P11", hides);
        }

        // Without a typed name: a message and nothing else. With one, it stops at the first column.
        [Fact]
        public void ResultsForTheTypedNameNeedAName()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv11", "P11");
                ComboBox pages = Ui.Get<ComboBox>(form, "pageSelector");
                ToolStripItem item = Item(form, "Results for the typed name");
                Assert.Equal(1, Ui.CloseMessageBoxes(() => item.PerformClick()));
                Assert.True(pages.Enabled);
                Ui.Get<Control>(form, "selectedItem").Text = "pc-0011";
                Assert.Throws<ArgumentNullException>(() => item.PerformClick());
                Assert.False(pages.Enabled);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        [Fact]
        public void PhysicalDisksStopAtTheFirstColumnType()
        {
            StopsAtFirstColumn("Physical disks", "site-srv12", false);
        }

        [Fact]
        public void ProcessesStopAtTheFirstColumnType()
        {
            StopsAtFirstColumn("Processes", "site-srv13", false);
        }

        [Fact]
        public void InventoryStopsAtTheFirstColumnType()
        {
            StopsAtFirstColumn("Inventory", "site-srv14", true);
        }

        [Fact]
        public void UsageStopsAtTheFirstColumnType()
        {
            StopsAtFirstColumn("Usage", "site-srv15", true);
        }

        // No computer has been found (search mode 0), so it runs the name search instead, which
        // stops at once at an array of hidden length. With a found computer (set here as the
        // search sets it), its lookup (QueryInstanceValue) stops at AppSettings and shows that
        // error; the load then hides the page selector and stops at its field array, whose
        // length is hidden.
        [Fact]
        public void LogicalDisksOfTheFoundComputerSearchFirst()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv16", "P16");
                ToolStripItem item = Item(form, "Logical disks of the found computer");
                ComboBox pages = Ui.Get<ComboBox>(form, "pageSelector");
                Assert.Throws<IndexOutOfRangeException>(() => item.PerformClick());
                Assert.True(pages.Visible);
                typeof(MainForm).GetField("searchMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 1);
                typeof(MainForm).GetField("hostName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, "pc-0016");
                Assert.Equal(1, Ui.CloseMessageBoxes(() => Assert.Throws<IndexOutOfRangeException>(() => item.PerformClick())));
                Assert.False(pages.Visible);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        // The object pages clear the message, then stop at their first column type.
        [Fact]
        public void ScheduledObjectsStopAtTheFirstColumnType()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv17", "P17");
                Label message = Ui.Get<Label>(form, "messageLabel");
                message.Text = "before";
                Assert.Throws<ArgumentNullException>(() => Item(form, "Scheduled objects").PerformClick());
                Assert.Equal("", message.Text);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        // The load button loads the selected page's grid (LoadPageData), which stops at its
        // first column type.
        [Fact]
        public void LoadButtonStopsAtTheFirstColumnType()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv18", "P18");
                Button load = Ui.Get<Button>(form, "loadButton");
                Ui.Reveal(load);
                Assert.Throws<ArgumentNullException>(() => load.PerformClick());
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        // The schedule report builds in the background from the query typed in the query text
        // box. The build stops at AppSettings (first read by LicenseManager.QueryWmi), which the
        // report swallows, and the empty report is shown.
        [Fact]
        public void ScheduleReportRunsTheTypedQuery()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv19", "P19");
                RichTextBox output = Ui.Get<RichTextBox>(form, "OutputBox");
                output.Text = "old report";
                Ui.Get<TextBox>(form, "queryTextBox").Text = "SELECT * FROM SMS_Advertisement";
                Item(form, "Schedule report of the objects").PerformClick();
                Assert.NotNull(Ui.Get<object>(form, "cancellationSource"));
                Assert.Equal("", output.Text);
                Assert.True(Ui.WaitFor(() => Ui.Get<object>(form, "cancellationSource") == null, 3000));
                Assert.Equal("", output.Text);
                form.Close();
            });
        }
    }
}

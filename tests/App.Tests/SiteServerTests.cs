using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    // The site-server grids from the "Site server" menu, run with the test's own server name and
    // site code; each stops where a hidden value is needed, before its background query starts.
    public class SiteServerTests
    {
        internal static MainForm Open(string server, string site)
        {
            MainForm form = new MainForm();
            form.Show();
            Ui.Reveal(Ui.Get<ComboBox>(form, "pageSelector"));
            Ui.Get<TextBox>(form, "serverBox").Text = server;
            Ui.Get<TextBox>(form, "queryBox").Text = site;
            return form;
        }

        internal static ToolStripItem Item(MainForm form, string text)
        {
            return Ui.MenuItem(form, "siteServerMenuItem", text);
        }

        // Choosing a page moves the focus to the name box when a name is typed.
        [Fact]
        public void ChoosingAPageFocusesTheTypedName()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv1", "P01");
                ComboBox pages = Ui.Get<ComboBox>(form, "pageSelector");
                Control name = Ui.Get<Control>(form, "selectedItem");
                Ui.Reveal(pages);
                name.Text = "pc-0042";
                pages.Focus();
                pages.SelectedItem = ResourceStrings.GetKey(95738);
                Assert.True(Ui.WaitFor(() => name.ContainsFocus, 1000));
                form.Close();
            });
        }

        // Without a current row in the result grid there is no computer: a message, nothing
        // started. With one (in the column the code reads), the load goes on to hide the date
        // calendar (Busy), which nothing in these sources creates yet, and stops there.
        [Fact]
        public void DrivesOfTheSelectedComputerNeedAComputerInTheResultGrid()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv2", "P02");
                ComboBox pages = Ui.Get<ComboBox>(form, "pageSelector");
                ToolStripItem item = Item(form, "Drives of the selected computer");
                Assert.Equal(1, Ui.CloseMessageBoxes(() => item.PerformClick()));
                Assert.True(pages.Visible);

                DataGridView grid = Ui.Get<DataGridView>(form, "resultsGrid3");
                DataTable table = new DataTable();
                table.Columns.Add(ResourceStrings.GetKey(103134), typeof(string));
                table.Rows.Add("pc-0042");
                grid.DataSource = table;
                Ui.Reveal(grid);
                Assert.True(Ui.WaitFor(() => grid.CurrentRow != null, 1000));
                Assert.Throws<NullReferenceException>(() => item.PerformClick());
                Assert.Null(form.Busy);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        // The found computer comes from a search that found exactly one name; the search stops
        // before it finds any, so this job has no host and returns at once.
        [Fact]
        public void DrivesOfTheFoundComputerNeedASearchResult()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv3", "P03");
                Ui.Get<Control>(form, "selectedItem").Text = "pc-0042";
                Label message = Ui.Get<Label>(form, "messageLabel");
                message.Text = "before";
                Item(form, "Drives of the found computer").PerformClick();
                Assert.Equal("before", message.Text);
                Assert.True(Ui.Get<ComboBox>(form, "pageSelector").Visible);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        // The object table hides the page selector, then stops at its first column, whose type
        // name is hidden and does not resolve.
        [Fact]
        public void ObjectTableStopsAtItsFirstColumnType()
        {
            StopsAtFirstColumn("Object table", "site-srv4", "P04", true);
        }

        // The configured computer is read from the settings; no such setting gives null, which
        // passes the empty check (no message), so the load goes on to hide the date calendar
        // (Busy), which nothing in these sources creates yet, and stops there.
        [Fact]
        public void DrivesOfTheConfiguredComputerStopAtTheNameParts()
        {
            Ui.Run(() =>
            {
                MainForm form = Open("site-srv5", "P05");
                Assert.Equal(0, Ui.CloseMessageBoxes(() => Assert.Throws<NullReferenceException>(() => Item(form, "Drives of the configured computer").PerformClick())));
                Assert.Null(form.Busy);
                Assert.True(Ui.Get<ComboBox>(form, "pageSelector").Enabled);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }

        // The object list disables the page selector, then stops at its first column type.
        [Fact]
        public void ObjectListStopsAtItsFirstColumnType()
        {
            StopsAtFirstColumn("Object list", "site-srv6", "P06", false);
        }

        // A grid that disables (or hides) the page selector and then stops at its first column,
        // whose type name is hidden and does not resolve; no load is started.
        internal static void StopsAtFirstColumn(string caption, string server, string site, bool hides)
        {
            Ui.Run(() =>
            {
                MainForm form = Open(server, site);
                ComboBox pages = Ui.Get<ComboBox>(form, "pageSelector");
                Assert.Throws<ArgumentNullException>(() => Item(form, caption).PerformClick());
                Assert.False(hides ? pages.Visible : pages.Enabled);
                Assert.Null(Ui.Get<object>(form, "cancellationSource"));
                form.Close();
            });
        }
    }
}

using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    // The Active Directory members, logon and account jobs and the DNS lookup, from the "Directory"
    // menu and the group picker. The jobs open the machine store of this computer (their context type
    // is a hidden number, zero), which holds no principals; a domain context cannot be reached.
    public class DirectoryMembersTests
    {
        private static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        private static void Click(MainForm form, string text)
        {
            DirectoryTests.Click(form, text);
        }

        private static bool Idle(MainForm form)
        {
            return DirectoryTests.Idle(form);
        }

        // The end of the load stops at the timing message (it fills an array of hidden length),
        // so the status bar keeps its texts from before the run.
        private static void StoppedAtTheTimingMessage(MainForm form)
        {
            Assert.Equal("", Ui.Get<ToolStripStatusLabel>(form, "statusLabel3").Text);
            Assert.NotEqual("#29012", Ui.Get<ToolStripStatusLabel>(form, "statusMessageLabel").Text);
        }

        private static DataTable GridTable(MainForm form)
        {
            BindingSource bindings = Assert.IsType<BindingSource>(Ui.Get<DataGridView>(form, "resultGrid").DataSource);
            return Assert.IsType<DataTable>(bindings.DataSource);
        }

        // The Users radio fills the group picker with its two scopes, then stops where the
        // control reset selects a hidden index in the empty directory target box. Choosing a
        // scope lists that group's members into the grid: the group is not in the store, and the
        // end stops at the timing message.
        [Fact]
        public void GroupPickerListsTheMembersOfTheChosenGroup()
        {
            Ui.Run(() =>
            {
                MainForm form = Open();
                ComboBox picker = Ui.Get<ComboBox>(form, "FilterBox");
                Assert.IsType<ArgumentOutOfRangeException>(Record.Exception(() => Ui.Get<RadioButton>(form, "descendingRadio").Checked = true));
                Assert.Equal(new object[] { "#137502", "#97269" }, picker.Items.Cast<object>().ToArray());
                picker.SelectedIndex = 1;
                Assert.True(Idle(form));
                DataTable table = GridTable(form);
                Assert.Equal(6, table.Columns.Count);
                Assert.Equal(0, table.Rows.Count);
                StoppedAtTheTimingMessage(form);
                form.Close();
            });
        }

        // The user and group searches find nothing in the store: the grid gets their empty tables.
        [Fact]
        public void AllUsersAndGroupsOfTheDomainAreEmptyTables()
        {
            Ui.Run(() =>
            {
                MainForm form = Open();
                Click(form, "All users of the domain");
                Assert.True(Idle(form));
                Assert.Equal(4, GridTable(form).Columns.Count);
                Click(form, "Groups of the domain");
                Assert.True(Idle(form));
                Assert.Equal(5, GridTable(form).Columns.Count);
                Assert.Equal(0, GridTable(form).Rows.Count);
                form.Close();
            });
        }

        // The directory root has no servers to ask here, so the report stays unwritten; the end
        // stops at the timing message.
        [Fact]
        public void TrueLastLogonWritesNoReport()
        {
            Ui.Run(() =>
            {
                MainForm form = Open();
                Ui.Get<ConnectionSettings2>(form, "methodField").Text = "logon.user";
                Click(form, "True last logon");
                Assert.True(Idle(form));
                Assert.Equal("", Ui.Get<RichTextBox>(form, "OutputBox").Text);
                StoppedAtTheTimingMessage(form);
                form.Close();
            });
        }

        // The current user is not in the store, so no domain is found and no account listed; the
        // end stops at the timing message.
        [Fact]
        public void StaleAccountsFindNoDomain()
        {
            Ui.Run(() =>
            {
                MainForm form = Open();
                Click(form, "Stale accounts");
                Assert.True(Idle(form));
                Assert.Equal("", Ui.Get<RichTextBox>(form, "OutputBox").Text);
                StoppedAtTheTimingMessage(form);
                form.Close();
            });
        }

        // The domain typed in the domain box cannot be reached, so the search ends there.
        [Fact]
        public void FindComputerStopsAtTheUnreachableDomain()
        {
            Ui.Run(() =>
            {
                MainForm form = Open();
                Ui.Get<ConnectionSettings2>(form, "filterCheck").Text = "PC0042";
                Ui.Get<ComboBox>(form, "domainCombo").Text = "corp.example.test";
                Click(form, "Find a computer account");
                Assert.True(Idle(form));
                Assert.Equal("", Ui.Get<RichTextBox>(form, "OutputBox").Text);
                Assert.Equal("#29012", Ui.Get<ToolStripStatusLabel>(form, "statusMessageLabel").Text);
                form.Close();
            });
        }

        // The DNS query is a Windows call (dnsapi): the lookup refuses any other platform.
        [Fact]
        public void DnsLookupStopsAtTheHostBoundary()
        {
            Ui.Run(() =>
            {
                MainForm form = Open();
                Ui.Get<TextBox>(form, "filterOptionsTextBox").Text = "localhost";
                Assert.IsType<PlatformNotSupportedException>(Record.Exception(() => Click(form, "DNS records of a host")));
                form.Close();
            });
        }
    }
}

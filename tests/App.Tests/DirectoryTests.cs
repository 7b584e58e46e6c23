using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    // The Active Directory jobs from the "Directory" menu. No domain can be reached here: Mono's
    // System.DirectoryServices.ActiveDirectory throws NotImplementedException, and the stand-in
    // for AccountManagement gives a machine store on this computer with no principals, the store
    // that the jobs open (their context type is a hidden number, which is zero: Machine).
    public class DirectoryTests
    {
        internal static void Click(MainForm form, string text)
        {
            Ui.MenuItem(form, "directoryMenuItem", text).PerformClick();
        }

        internal static bool Idle(MainForm form)
        {
            return Ui.WaitFor(() => Ui.Get<CancellationTokenSource>(form, "cancellationSource") == null, 10000);
        }

        // LoadData's first column takes its type from a hidden name, which does not resolve.
        [Fact]
        public void DomainControllersStopAtTheHiddenColumnType()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ComboBox>(form, "domainCombo").Text = "corp.example.test";
                Assert.IsType<ArgumentNullException>(Record.Exception(() => Click(form, "Domain controllers")));
                form.Close();
            });
        }

        // The WMI query on the server returns no servers, so no forest is looked up and the
        // domain list stays empty; the end shows the machine name only for a hidden task state.
        [Fact]
        public void ForestDomainsOfAServerWithNoServersListNothing()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<TextBox>(form, "serverBox").Text = Environment.MachineName;
                Ui.Get<TextBox>(form, "queryBox").Text = @"root\cimv2";
                Ui.Get<TextBox>(form, "queryTextBox").Text = "SELECT Name FROM Win32_NTDomain";
                Click(form, "Forest domains and controllers");
                Assert.True(Idle(form));
                Assert.Empty(Ui.Get<System.Collections.Generic.SortedDictionary<string, string>>(form, "sortedSettings"));
                Assert.Equal(0, Ui.Get<ComboBox>(form, "domainCombo").Items.Count);
                Assert.Equal("", Ui.Get<Label>(form, "filterOptionsStatusLabel").Text);
                form.Close();
            });
        }

        // The forest is looked up through Mono's DirectoryContext, the host boundary.
        [Fact]
        public void SitesReportStopsAtTheForestLookUp()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ComboBox>(form, "domainCombo").Text = "forest.example.test";
                Assert.IsType<NotImplementedException>(Record.Exception(() => Click(form, "Sites report")));
                form.Close();
            });
        }

        // The group search clears the old results and finds no group in the machine store.
        [Fact]
        public void PrincipalSearchClearsTheListAndFindsNoGroup()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ListView list = Ui.Get<ListView>(form, "filterListView");
                list.Items.Add("OLDRESULT");
                Ui.Get<ConnectionSettings2>(form, "filterCheck").Text = "TestOperators";
                Click(form, "Search principals");
                Assert.True(Idle(form));
                Assert.Equal(0, list.Items.Count);
                Assert.Equal("#29012", Ui.Get<ToolStripStatusLabel>(form, "statusMessageLabel").Text);
                form.Close();
            });
        }

        // The user is not in the machine store: the report says so in a message box and writes
        // nothing.
        [Fact]
        public void UserReportSaysTheUserIsNotFound()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ConnectionSettings2>(form, "methodField").Text = "report.user";
                int boxes = Ui.CloseMessageBoxes(() =>
                {
                    Click(form, "User report");
                    Assert.True(Idle(form));
                });
                Assert.Equal(1, boxes);
                Assert.Equal("", Ui.Get<RichTextBox>(form, "OutputBox").Text);
                form.Close();
            });
        }

        // The user is not in the machine store, so the grid gets the groups table with no rows.
        [Fact]
        public void UserGroupsOfAnUnknownUserAreAnEmptyTable()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ConnectionSettings2>(form, "methodField").Text = "groups.user";
                Click(form, "User's groups");
                Assert.True(Idle(form));
                DataTable table = Assert.IsType<DataTable>(Ui.Get<DataGridView>(form, "resultGrid").DataSource);
                Assert.Equal(5, table.Columns.Count);
                Assert.Equal(0, table.Rows.Count);
                form.Close();
            });
        }
    }
}

using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class ExplorerTests
    {
        // The WMI explorer against the stand-in: connecting to this machine adds its namespace
        // to the tree; the node's class query then runs in the background. Its text is built
        // from hidden texts, so WMI reports it as an invalid query, and no class is listed.
        [Fact]
        public void ExplorerConnectsToThisMachineAndReportsTheClassQuery()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<Control>(form, "backItem").Text = ResourceStrings.GetKey(32418);
                Ui.Get<TextBox>(form, "navigationPathTextBox").Text = "localhost";
                Button connect = Ui.Get<Button>(form, "connectButton");
                Ui.Reveal(connect);

                connect.PerformClick();

                TreeView tree = Ui.Get<TreeView>(form, "classTree");
                Assert.Equal(1, tree.Nodes.Count);
                Assert.Equal(@"\\localhost\root\cimv2", tree.Nodes[0].Name);
                ManagementObjectTag computer = ((ConnectionSettings)tree.Nodes[0].Tag).ComputerDirectoryEntry;
                Assert.Equal("Back", Ui.Get<Control>(form, "backItem").Text);

                connect.PerformClick();

                Assert.True(Ui.WaitFor(() => computer.IsLoaded, 10000));
                Assert.Equal("InvalidQuery", computer.Status);
                Assert.Equal(0, computer.ClassCount);
                form.Close();
            });
        }
    }
}

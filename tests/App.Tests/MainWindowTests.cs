using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class MainWindowTests
    {
        // Main's steps up to the form: the initializer, the debugger check, then the window.
        [Fact]
        public void StartOpensMainWindowWithSystemMenuAndQuitClosesIt()
        {
            Ui.Run(() =>
            {
                StartupInitializer.Initialize();
                NativeMethods.ThrowIfDebuggerDetected();
                MainForm form = new MainForm();
                form.Show();
                Application.DoEvents();

                MenuStrip menu = Ui.Get<MenuStrip>(form, "TopMenu");
                Assert.Same(menu, form.MainMenuStrip);
                ToolStripMenuItem system = (ToolStripMenuItem)menu.Items[0];
                Assert.Equal("System", system.Text);
                Assert.All(menu.Items.Cast<ToolStripItem>(), item => Assert.True(item.Visible, item.Text));
                Assert.True(menu.Top == 0 && form.GetChildAtPoint(new Point(system.Bounds.X + system.Bounds.Width / 2, system.Bounds.Y + system.Bounds.Height / 2)) == menu);
                Assert.Equal(new[] { "Select Domain", "Get All Computers In Domain", "Frequently visited", "Options", "Replace a file", "Connect to a server", "Quit" },
                    system.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                Assert.Equal(Environment.MachineName, Ui.Get<Label>(form, "ActivePC").Text);

                Ui.Get<ToolStripMenuItem>(form, "quitToolStripMenuItem").PerformClick();
                Application.DoEvents();
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void GetAllComputersInDomainShowsTheDirectoryErrorInTheList()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ToolStripTextBox>(form, "SelectDomainInput").Text = "nodomain.invalid";
                Ui.Get<ToolStripMenuItem>(form, "GetComputersInDomainList").PerformClick();

                ListView list = Ui.Get<ListView>(form, "ComputersInDomain");
                Assert.True(list.Visible);
                Assert.Single(list.Items);
                Assert.NotEqual("", list.Items[0].Text);

                // "Frequently visited" hides and shows the list again.
                ToolStripMenuItem toggle = Ui.Get<ToolStripMenuItem>(form, "frequentlyvisitedToolStripMenuItem");
                toggle.PerformClick();
                Assert.False(list.Visible);
                toggle.PerformClick();
                Assert.True(list.Visible);
                form.Close();
            });
        }

        [Fact]
        public void DomainBoxKeepsItsPlaceholderAndEnterRunsTheListing()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ToolStripTextBox box = Ui.Get<ToolStripTextBox>(form, "SelectDomainInput");
                typeof(MainForm).GetMethod("SelectDomainInput_Enter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { box, EventArgs.Empty });
                Assert.Equal("", box.Text);
                typeof(MainForm).GetMethod("SelectDomainInput_Leave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { box, EventArgs.Empty });
                Assert.Equal(" ", box.Text);

                typeof(MainForm).GetMethod("SelectDomainInput_KeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { box, new KeyEventArgs(Keys.Enter) });
                Assert.True(Ui.Get<ListView>(form, "ComputersInDomain").Visible);
                form.Close();
            });
        }

        [Fact]
        public void PingColoursTheActiveComputerByItsAnswer()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Label active = Ui.Get<Label>(form, "ActivePC");
                Assert.True(Ui.WaitFor(() => active.ForeColor == Color.Green || active.ForeColor == Color.Red, 10000));

                // "Watch Idle" stops the ping timer.
                Ui.Get<CheckBox>(form, "WatcherSwitch").Checked = true;
                Assert.False(Ui.Get<Timer>(form, "Ping").Enabled);
                form.Close();
            });
        }
    }
}

using System;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GeoLocationService;
using Xunit;

namespace App.Tests
{
    public class CalendarLocatorRunnerTests
    {
        private static ToolStripItem Item(MainForm form, string text)
        {
            return Ui.MenuItem(form, "calendarToolsMenuItem", text);
        }

        // The moon report reads the typed year, then the holiday dates of that year, whose first
        // date has a hidden month (zero), so it stops there; the day-notes calendar reads the same
        // dates for today's year and stops at the same place.
        [Fact]
        public void CalendarStopsAtTheHolidayDatesOfTheTypedYear()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ComboBox>(form, "encodingCombo").Text = "2024";
                foreach (string text in new[] { "Moon phase calendar", "Calendar day notes" })
                {
                    Exception error = Record.Exception(() => Item(form, text).PerformClick());
                    Assert.IsType<ArgumentOutOfRangeException>(error);
                    Assert.Contains("GetCalendarDates", error.StackTrace);
                }
                form.Close();
            });
        }

        // The locator window's load places it beside the main window and stops at user32's
        // AnimateWindow (the host boundary), before it is made topmost; Windows Forms absorbs
        // that error and the window stays open. The address typed into it is looked up at the
        // stand-in service, whose table places 127.0.0.0/8 at "This computer".
        [Fact]
        public void LocatorLooksUpTheTypedAddressAtTheService()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (new GeoLocationServer("http://127.0.0.1:" + port + "/", GeoLocationServer.DefaultTablePath))
            {
                IpLocator.Response.ServiceAddress = "http://127.0.0.1:" + port + "/xml/{0}";
                Ui.Run(() =>
                {
                    MainForm form = new MainForm();
                    form.Show();
                    Item(form, "IP location").PerformClick();
                    Form locator = Application.OpenForms.Cast<Form>().First(f => f is IpLocator.LocationForm);
                    Assert.Equal(form.Location + new System.Drawing.Size(200, 200), locator.Location);
                    Assert.False(locator.TopMost);
                    Ui.Get<TextBox>(locator, "TB1").Text = "127.0.0.1";
                    Ui.Get<ActionButton>(locator, "ReverseIpLocatorBTN").PerformClick();
                    RichTextBox details = Ui.Get<RichTextBox>(locator, "MacDetailRichTB");
                    Assert.True(Ui.WaitFor(() => details.Text.Contains("RegionName"), 20000), details.Text);
                    Assert.Contains("City: This computer", details.Text);
                    Assert.Contains("RegionName: Loopback", details.Text);
                    locator.Close();
                    form.Close();
                });
            }
        }

        // The typed command runs for real and its output lands in the output box; ending its
        // process tree asks WMI for the children with a hidden query text, which the WMI
        // stand-in rejects as an invalid query.
        [Fact]
        public void RunnerRunsTheTypedCommand()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Get<ToolStripTextBox>(form, "commandMenuBox").Text = "/bin/sh -c \"echo $((6*7))\"";
                Item(form, "Run a command").PerformClick();
                Assert.Contains("42", Ui.Get<RichTextBox>(form, "OutputBox").Text);
                Assert.IsType<ManagementException>(Record.Exception(() => Item(form, "End the command's process tree").PerformClick()));
                form.Close();
            });
        }
    }
}

using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The "Calendar and tools" menu (wired in MainForm.Controls.Designer.cs): the moon report,
    /// the day-notes calendar, the IP locator and the command runner.
    /// </summary>
    public sealed partial class MainForm
    {
        private ToolStripMenuItem calendarToolsMenuItem;
        private ToolStripTextBox commandMenuBox;
        private CommandRunner commandRunner;

        /// <summary>Opens the day-notes calendar on a window of its own at today's month.</summary>
        private void ShowCalendarNotes()
        {
            Form window = new Form();
            CalendarPanel panel = new CalendarPanel(window);
            window.Show(this);
            panel.RefreshCalendar();
        }

        /// <summary>Opens the IP locator beside this window.</summary>
        private void ShowIpLocator()
        {
            new IpLocator.LocationForm(this, Name).Show();
        }

        /// <summary>
        /// Runs the command typed in the menu's command box (the program, then its arguments),
        /// waits for it to end and shows its output and error text in the output box.
        /// </summary>
        private void RunCommand()
        {
            string command = commandMenuBox.Text.Trim();
            int space = command.IndexOf(' ');
            commandRunner = space < 0 ? new CommandRunner(command) : new CommandRunner(command.Substring(0, space), command.Substring(space + 1));
            commandRunner.WaitForExit();
            OutputBox.Text = commandRunner.Output + commandRunner.Error;
        }

        /// <summary>Ends the last command's process and the processes it started.</summary>
        private void EndCommand()
        {
            if (commandRunner != null)
            {
                commandRunner.Kill(true);
            }
        }
    }
}

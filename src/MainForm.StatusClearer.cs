using System.Timers;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Clears the status text when its timer elapses (SearchButtonClick). The timer runs on a
        /// pool thread, so the text is cleared on the window's thread.
        /// </summary>
        private sealed class StatusClearer
        {
            public MainForm Owner;

            public System.Timers.Timer RefreshTimer;

            public void OnTimerElapsed(object sender, ElapsedEventArgs e)
            {
                RefreshTimer.Stop();
                RefreshTimer.Dispose();
                if (Owner.IsHandleCreated)
                {
                    Owner.BeginInvoke(new MethodInvoker(() => Owner.statusLabel2.Text = ""));
                }
            }
        }
    }
}

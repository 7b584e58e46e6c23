using System.Timers;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Clears the status text when its timer elapses (SearchButtonClick), as the event log
        /// query's ElapsedState.OnPollTick does: the timer runs on a pool thread, so the text is
        /// cleared on the window's thread, and the timer is disposed so the clear happens once.
        /// </summary>
        private sealed class StatusClearer
        {
            public MainForm Owner;

            public System.Timers.Timer RefreshTimer;

            public void OnTimerElapsed(object sender, ElapsedEventArgs e)
            {
                Holder18.Invoke(Owner.statusLabel2, new System.Action(() => ControlTextSetter.Invoke(Owner.statusLabel2, "")));
                InstanceHolder056.Invoke(RefreshTimer);
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class CalendarPanel : IDisposable
    {
        public DateTime NormalizeTimestamp(DateTime initialDate)
        {
            DateTime workingDate;

            // The month is compared against a resource value; which branch runs decides whether a
            // new date is built or the given one is changed in place.
            if (DateTimeMonthConverter.Invoke(ref initialDate) != Constants.GetResourceId(8320))
            {
                workingDate = new DateTime(
                    WriterHolder.Invoke(ref initialDate),
                    DateTimeMonthConverter.Invoke(ref initialDate) - Constants.GetResourceId(8324),
                    Constants.GetResourceId(8328));
            }
            else
            {
                // initialDate is passed by ref, so the next line reads whatever this call wrote
                // into it.
                Holder13.Invoke(
                    ref initialDate,
                    WriterHolder.Invoke(ref initialDate) - Constants.GetResourceId(8332),
                    Constants.GetResourceId(8336),
                    Constants.GetResourceId(8340));
                workingDate = initialDate;
            }

            initialDate = workingDate;

            // Year and month are recorded from the final date, after both branches have settled
            // it.
            ClockHolder.Invoke(this, WriterHolder.Invoke(ref initialDate));
            SelfHolder192.Invoke(this, DateTimeMonthConverter.Invoke(ref initialDate));

            return initialDate;
        }
        internal sealed class MainWindow : Form
        {
            public MainWindow()
            {
                // The helper window is kept off the taskbar.
                ShowInTaskbar = (false);
            }
        }
    }
}

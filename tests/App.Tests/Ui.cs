using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    // Runs form code on an STA thread, as Main does, and reads the form's private controls.
    internal static class Ui
    {
        internal static void Run(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ThreadContext());
                try { action(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }

        // Mono's Windows Forms context posts to the first UI thread of the process; each test
        // thread gets one of its own, as the program's single UI thread has.
        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control control = new Control();

            internal ThreadContext()
            {
                IntPtr handle = control.Handle;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                control.BeginInvoke(callback, state);
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                control.Invoke(callback, state);
            }
        }

        // The item with this text in the drop-down of the main-menu item that the field holds.
        internal static ToolStripItem MenuItem(object form, string menuField, string text)
        {
            return Get<ToolStripMenuItem>(form, menuField).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        internal static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        // Pumps the message loop until the condition holds or the time is up.
        internal static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }
    
        // Runs the action and closes each message box that it shows; returns how many there were.
        internal static int CloseMessageBoxes(Action action)
        {
            int count = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    count++;
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return count;
        }
    
        // Selects the tab pages that hold the control, so that it is shown.
        internal static void Reveal(Control control)
        {
            for (Control parent = control; parent != null; parent = parent.Parent)
            {
                TabPage page = parent as TabPage;
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }
            Application.DoEvents();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class TargetInventoryTests
    {
        private const string AppSettingsStop = "The type initializer for 'App.AppSettings' threw an exception.";

        // One row per job of the "Target inventory" menu: what its click raises on the window's
        // thread, what its worker task ends in, what its completion step ends in, and the message
        // boxes it shows. Jobs that take the target computer in a field ask AppSettings for it and
        // stop at its hidden divisor; the others ask inside the worker. Workers that catch that
        // stop show it in a message box; their completion step then stops where the timing message
        // reads an array of hidden length. The TCP table is read from iphlpapi, the host boundary.
        [Theory]
        [InlineData("Logon sessions report", null, null, "IndexOutOfRangeException", 0)]
        [InlineData("Logon sessions grid", null, null, "IndexOutOfRangeException", 1)]
        [InlineData("Network adapters and IP configuration", null, "TypeInitializationException", null, 0)]
        [InlineData("TCP connections and their processes", null, "DllNotFoundException", null, 0)]
        [InlineData("Performance counter health check", "TypeInitializationException", null, null, 0)]
        [InlineData("Inventory grid", "ArgumentNullException", null, null, 0)]
        [InlineData("Inventory report", null, null, null, 1)]
        [InlineData("Inventory grid (LoadContext8)", null, "TypeInitializationException", null, 0)]
        [InlineData("Inventory grid (LoadContext2)", null, "TypeInitializationException", null, 0)]
        [InlineData("Inventory grid (LoadState6)", "TypeInitializationException", null, null, 0)]
        [InlineData("Inventory grid (QueryState)", "TypeInitializationException", null, null, 0)]
        [InlineData("Inventory grid (FormLoadHelper)", "TypeInitializationException", null, null, 0)]
        [InlineData("Inventory report (RefreshContext)", "TypeInitializationException", null, null, 0)]
        [InlineData("Inventory grid (LoadState5)", "TypeInitializationException", null, null, 0)]
        [InlineData("Inventory grid (LoadContext13)", null, null, "IndexOutOfRangeException", 1)]
        [InlineData("Inventory grid (ExportScope2)", null, null, "IndexOutOfRangeException", 1)]
        [InlineData("Inventory scan (ExportScope)", null, null, "IndexOutOfRangeException", 1)]
        [InlineData("Inventory grid (ClickContext)", "TypeInitializationException", null, null, 0)]
        [InlineData("Hardware report", "IndexOutOfRangeException", null, null, 0)]
        [InlineData("Console tool report", "ArgumentNullException", null, null, 0)]
        public void JobRunsFromTheMenuToWhereItStops(string caption, string clickStop, string workerStop, string doneStop, int boxCount)
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ToolStripItem item = Ui.Get<ToolStripMenuItem>(form, "targetInventoryMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == caption);
                Exception error = null;
                List<string> boxes = CloseMessageBoxes(() =>
                {
                    error = Record.Exception(() => item.PerformClick());
                    Ui.WaitFor(() => Finished(Ui.Get<Task<int>>(form, "inventoryTask")) && Finished(Ui.Get<Task>(form, "inventoryDone")), 5000);
                    Ui.WaitFor(() => false, 200);
                });
                Assert.Equal(clickStop, error == null ? null : error.GetType().Name);
                Assert.Equal(workerStop, Stop(Ui.Get<Task<int>>(form, "inventoryTask")));
                Assert.Equal(doneStop, Stop(Ui.Get<Task>(form, "inventoryDone")));
                Assert.Equal(boxCount, boxes.Count);
                Assert.All(boxes, text => Assert.EndsWith(AppSettingsStop, text));
                if (workerStop == "TypeInitializationException")
                {
                    Assert.Equal(AppSettingsStop, Ui.Get<Task<int>>(form, "inventoryTask").Exception.InnerException.Message);
                }
                if (clickStop == null && workerStop == null && doneStop == null)
                {
                    // The inventory report runs on the window's thread and keeps its running text.
                    Assert.Equal("#66463", Ui.Get<ToolStripStatusLabel>(form, "statusMessageLabel").Text);
                }
                form.Close();
            });
        }

        private static bool Finished(Task task)
        {
            return task == null || task.IsCompleted;
        }

        private static string Stop(Task task)
        {
            return task == null || task.Exception == null ? null : task.Exception.InnerException.GetType().Name;
        }

        // Closes each message box, also those that a worker shows on its own thread, and returns
        // their texts.
        private static List<string> CloseMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToArray())
                {
                    FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    texts.Add(field == null ? box.Text : (string)field.GetValue(box));
                    box.BeginInvoke(new Action(box.Close));
                }
            };
            timer.Start();
            try
            {
                action();
                Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), 2000);
            }
            finally
            {
                timer.Stop();
            }
            return texts;
        }
    }
}

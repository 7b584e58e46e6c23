using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class TargetComputerTests
    {
        // The target-computer jobs from the main menu. Each asks AppSettings for the target first,
        // and AppSettings stops at a hidden divisor; the accounts scan stops at a column type
        // whose name is hidden; the known folders reach the shell, the host boundary here. The
        // background programs load stops there in its task, so the grid is never bound. The
        // submenus it holds have tests of their own.
        [Fact]
        public void TargetComputerJobsRunFromTheMenuToWhereTheyStop()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(form, "targetComputerMenuItem");
                foreach (ToolStripItem item in menu.DropDownItems.Cast<ToolStripMenuItem>().Where(i => !i.HasDropDownItems))
                {
                    if (item.Text == "Installed programs (background)")
                    {
                        item.PerformClick();
                        var task = Ui.Get<System.Threading.Tasks.Task<int>>(form, "inventoryTask");
                        Assert.Throws<AggregateException>(() => task.Wait(10000));
                        Assert.IsType<TypeInitializationException>(task.Exception.InnerException);
                        continue;
                    }
                    Type expected = item.Text == "Local users and groups" ? typeof(ArgumentNullException)
                        : item.Text == "Known folders" ? typeof(DllNotFoundException)
                        : typeof(TypeInitializationException);
                    Exception error = Record.Exception(() => item.PerformClick());
                    Assert.True(error != null && error.GetType() == expected, item.Text + ": " + error);
                }
                form.Close();
            });
        }
    }
}

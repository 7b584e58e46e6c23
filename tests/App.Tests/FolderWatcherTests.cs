using System.IO;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class FolderWatcherTests
    {
        // The folder watcher's button: typing a path sets the button's enabled state from a
        // hidden flag, which is off, so the watcher cannot be started from the window.
        [Fact]
        public void TypingAFolderSetsTheWatchButtonFromItsFlag()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Button watch = Ui.Get<Button>(form, "addExclusionButton");
                Ui.Reveal(watch);
                Assert.True(watch.Enabled);

                Ui.Get<TextBox>(form, "excludeTextBox").Text = Path.GetTempPath();
                watch.PerformClick();

                Assert.False(watch.Enabled);
                Assert.Null(Ui.Get<DirectoryMonitor>(form, "dataPump"));
                form.Close();
            });
        }
    }
}

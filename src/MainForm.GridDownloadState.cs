using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// The state of one archive listing: the file read in the background (Downloader) and the
        /// grid that BuildLayout fills when the read ends.
        /// </summary>
        private sealed partial class GridDownloadState
        {
            public MainForm Owner;

            public DataGridView GridView;

            public string Source;

            public ZipDirectoryReader Downloader;

            public Task PendingTask;

            // Reads the archive's directory into the reader's table.
            public void Download()
            {
                Downloader = new ZipDirectoryReader(Source);
            }
        }

        /// <summary>
        /// Lists a zip archive's entries in the results grid: the directory is read in the
        /// background and the grid is laid out on the window's thread when the read succeeds.
        /// </summary>
        internal Task ListArchive(string fileName)
        {
            GridDownloadState state = new GridDownloadState();
            state.Owner = this;
            state.GridView = this.resultsGrid;
            state.Source = fileName;
            TaskRunner2 runner = new TaskRunner2();
            state.PendingTask = Task.Factory.StartNew(state.Download);
            runner.ContinueOnSuccess(state.PendingTask, state.BuildLayout);
            return state.PendingTask;
        }
    }
}

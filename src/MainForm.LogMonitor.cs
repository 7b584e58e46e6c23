using System.IO;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Follows a log file and writes each new line into an output box: a watcher on the file
        /// reads what was appended since the last read and hands it on line by line.
        /// </summary>
        private sealed partial class LogMonitor
        {
            private readonly string path;
            private readonly GridOptions displayState;
            private readonly FileSystemWatcher document;
            private long readLength;

            public LogMonitor(string path, string fileName, RichTextBox outputBox, GridOptions display)
            {
                this.path = path;
                OutputBox = outputBox;
                displayState = display;
                readLength = new FileInfo(path).Length;
                document = new FileSystemWatcher(Path.GetDirectoryName(path), fileName);
                document.Changed += (sender, e) => ReadNewLines();
                displayState.isBusy = true;
                document.EnableRaisingEvents = true;
            }

            public RichTextBox OutputBox { get; }

            public void Stop()
            {
                Dispose();
                document.Dispose();
            }

            // Hands on each line appended to the file since the last read.
            private void ReadNewLines()
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Seek(readLength, SeekOrigin.Begin);
                    using (var reader = new StreamReader(stream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            OnIdle(this, new EditArgs(line + "\n"));
                        }
                    }
                    readLength = stream.Length;
                }
            }
        }
    }
}

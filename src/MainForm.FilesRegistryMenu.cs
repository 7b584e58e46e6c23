using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The main-menu item that holds the files, registry and shell jobs.
        private ToolStripMenuItem filesRegistryMenuItem;

        /// <summary>
        /// Reads an XML catalogue with its progress dialog over the window: the dialog shows the
        /// file while the document is read on this thread, then closes.
        /// </summary>
        internal void LoadCatalogue(string fileName)
        {
            ExportCompletionState progress = new ExportCompletionState(this);
            progress.Show(this);
            progress.UpdateProgress(new FileWriterStarter.ActivityProgressInfo(FileWriterStarter.ExtractionActivity.ReadingFile, fileName, 0, 1));
            try
            {
                new DocumentData(fileName);
                progress.UpdateProgress(new FileWriterStarter.ActivityProgressInfo(FileWriterStarter.ExtractionActivity.Finished, fileName, 1, 1));
            }
            finally
            {
                progress.Close();
            }
        }

        /// <summary>
        /// Lists the shell actions of a file extension's type in the output box and shows the
        /// icon registered for the extension.
        /// </summary>
        internal void ShowFileAssociations(string extension)
        {
            outputBox.Clear();
            FileAssociation.FillProgramList(extension, outputBox);
            Icon icon = global::App.IconExtractor.GetFileIcon(extension, (int)global::App.IconExtractor.IconSize.Large);
            iconPictureBox.Image = icon != null ? icon.ToBitmap() : null;
        }

        // Asks for the file that the job reads, and runs the job on it.
        private void OpenFileFor(System.Action<string> job)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                job(openFileDialog.FileName);
            }
        }
    }
}

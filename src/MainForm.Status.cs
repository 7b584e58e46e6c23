using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>Shows a status message in the status bar, in the given colour.</summary>
        public void SetStatusText(string text, Color color)
        {
            statusMessageLabel.Text = text;
            statusMessageLabel.ForeColor = color;
        }

        // The notice that a load is still running; the load's end clears the label when it
        // still shows this text.
        private void ShowInfoLabel20()
        {
            messageLabel.Text = ResourceStrings.GetKey(192616);
        }

        // The same notice, for a page search that is still running.
        private void ShowInfoLabel01()
        {
            ShowInfoLabel20();
        }

        // Paging moved the selection of the main result grid: the loader follows that row.
        private void UpdateGridStatus(object sender, DataGridViewCellEventArgs e)
        {
            Loader.SelectedRow = e.RowIndex;
        }
    }
}

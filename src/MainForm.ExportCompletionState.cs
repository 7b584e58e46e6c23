using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        internal sealed partial class ExportCompletionState : Form
        {
            // The dialog's bar and text, created in its constructor.
            private ProgressBar progressBar;

            private Label statusLabel;
        }
    }
}

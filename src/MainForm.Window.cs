using System;
using System.Windows.Forms;
using App.Properties;

namespace App
{
    public sealed partial class MainForm
    {
        // Builds the window's controls anew, as at its start.
        internal void InitializeControls2()
        {
            Controls.Clear();
            InitializeComponent();
            InitializeControls();
        }

        // The window opens where the user left it.
        private void OnWindowLoad(object sender, EventArgs e)
        {
            WindowPlacementStore.Restore(Handle, Settings.Default.WindowPlacement);
        }

        // A window that was never shown has no placement to keep.
        private void OnWindowClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            try
            {
                Settings.Default.WindowPlacement = WindowPlacementStore.Save(Handle);
                Settings.Default.Save();
            }
            catch (TypeLoadException)
            {
                // user32 or its entry is not there on this host: the placement is not kept.
            }
        }

        private void OnOptionsMenuClick(object sender, EventArgs e)
        {
            using (var options = new OptionsForm())
            {
                options.ShowDialog(this);
            }
        }

        private void OnConnectMenuClick(object sender, EventArgs e)
        {
            using (var connect = new ServerConnectForm())
            {
                connect.ShowDialog(this);
            }
        }

        // Asks before a chosen file would be replaced.
        private void OnReplaceFileMenuClick(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                using (var confirm = new ConfirmDialog { FileName = openFileDialog.FileName })
                {
                    confirm.Confirm(this);
                }
            }
        }
    }
}

/*
 * Shows an error message on the owning form by turning messageLabel red and setting its text to
 * the stored string.
 */
#region NameSpaces 
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management;
using System.Data.Sql;
using System.Data.SqlClient;
#endregion

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class FormLoader
        {
            private sealed class LoadState
            {
                /// <summary>
                /// Must be set before Apply runs, because Apply reaches the label through its
                /// Owner.
                /// </summary>
                public App.MainForm.FormLoader Actions;
                public System.String Text;
                public LoadState()
                {
                }

                /// <summary>
                /// Apply keeps no state of its own, so calling it again just rewrites the same
                /// colour and text.
                /// </summary>
                public void Apply()
                {
                    Actions.Owner.messageLabel.ForeColor = Color.Red;
                    Actions.Owner.messageLabel.Text = Text;
                }
            }
        }
    }
}

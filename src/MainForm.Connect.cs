using System;
using System.DirectoryServices;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The connect menu of the main window: the domain box, the list of the domain's computers,
    /// Quit, and the ping that shows whether the active computer answers.
    /// </summary>
    public sealed partial class MainForm
    {
        private ImageList FileList;
        private bool pingPending;

        public MainForm()
        {
            InitializeComponent();
            InitializeControls();
        }

        // The computer that the window works on: the searched host once a search has chosen one,
        // else this machine.
        private string ActiveComputer
        {
            get { return searchMode != 0 ? hostName : Environment.MachineName; }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            ActivePC.Text = ActiveComputer;
        }

        // The box holds a single space while it is empty, so the menu keeps its width.
        private void SelectDomainInput_Enter(object sender, EventArgs e)
        {
            if (SelectDomainInput.Text == " ")
            {
                SelectDomainInput.Text = "";
            }
        }

        private void SelectDomainInput_Leave(object sender, EventArgs e)
        {
            if (SelectDomainInput.Text.Trim().Length == 0)
            {
                SelectDomainInput.Text = " ";
            }
        }

        private void SelectDomainInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                GetComputersInDomainList_Click(sender, e);
            }
        }

        // Lists the computer accounts of the domain typed in the box (the current domain when it
        // is empty). A failed lookup shows its message in the list.
        private void GetComputersInDomainList_Click(object sender, EventArgs e)
        {
            ComputersInDomain.Items.Clear();
            try
            {
                using (DirectoryEntry root = new DirectoryEntry("LDAP://" + SelectDomainInput.Text.Trim()))
                using (DirectorySearcher searcher = new DirectorySearcher(root, "(objectCategory=computer)", new[] { "name" }))
                using (SearchResultCollection results = searcher.FindAll())
                {
                    foreach (SearchResult result in results)
                    {
                        ComputersInDomain.Items.Add(result.Properties["name"][0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ComputersInDomain.Items.Add(ex.Message);
            }
            ComputersInDomain.Visible = true;
        }

        private void frequentlyVisitedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComputersInDomain.Visible = !ComputersInDomain.Visible;
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Pings the active computer, one request at a time, and colours its name by the answer.
        private void Ping_Tick(object sender, EventArgs e)
        {
            if (pingPending)
            {
                return;
            }
            pingPending = true;
            string computer = ActiveComputer;
            Task.Run(() =>
            {
                bool answered;
                try
                {
                    using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                    {
                        answered = ping.Send(computer, 1000).Status == IPStatus.Success;
                    }
                }
                catch (Exception)
                {
                    answered = false;
                }
                if (!IsDisposed)
                {
                    BeginInvoke(new Action(() =>
                    {
                        ActivePC.Text = computer;
                        ActivePC.ForeColor = answered ? Color.Green : Color.Red;
                        pingPending = false;
                    }));
                }
            });
        }

        private void CapsLockSwitch_CheckedChanged(object sender, EventArgs e)
        {
            Ping.Enabled = !WatcherSwitch.Checked;
        }
    }
}

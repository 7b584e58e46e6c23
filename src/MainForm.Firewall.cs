using System.Collections.Generic;

namespace App
{
    public sealed partial class MainForm
    {
        // The main menu of the firewall, certificate, update and MSI jobs.
        private System.Windows.Forms.ToolStripMenuItem securityMenuItem;

        public sealed partial class FirewallLabels
        {
            // The report that WriteStatusReport appends to.
            private readonly List<string> reportLines = new List<string>();
        }
    }
}

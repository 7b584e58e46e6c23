using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // A user's logon report (MainForm.TrueLastLogonReport BuildReport,
        // MainForm.ForestDomainControllers ApplyResults): the account
        // looked up, the latest times that the directory servers hold for it, the report, its
        // box and the task that builds it.
        private sealed partial class LogContext
        {
            public StringBuilder ReportBuilder;
            public RichTextBox OutputBox;
            public int StatusCode;
            public Task<int> ScanTask;
            public MainForm Owner;
            public string SearchAccount;
            public CancellationToken CancelToken;
            public DateTime LatestLogon;
            public DateTime LatestLogonTimestamp;
            public DateTime LatestPasswordSet;
        }
    }
}

using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // A user's logon report (MainForm.129 ApplyResults): the report, its box and the task
        // that builds it. MainForm.128, which is not built yet, builds the report from more
        // fields of its own.
        private sealed partial class LogContext
        {
            public StringBuilder ReportBuilder;
            public RichTextBox OutputBox;
            public int StatusCode;
            public Task<int> ScanTask;
            public MainForm Owner;
        }
    }
}

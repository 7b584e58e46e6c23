using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // A group's members (MainForm.123 QueryMembers, RefreshView): the names gathered, the
        // report and its box. MainForm.122, which is not built yet, declares these fields too;
        // when it comes in, this file goes.
        private sealed partial class MemberLoader
        {
            public List<string> Lines;
            public StringBuilder Buffer;
            public RichTextBox Output;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
            public object PendingState;
        }
    }
}

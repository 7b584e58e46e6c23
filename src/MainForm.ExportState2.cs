using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace App
{
    public sealed partial class MainForm
    {
        // ExportState2's fields, which MainForm.70 (left out of the build until MainForm.68 comes
        // in) declares in the same form: this file goes when that file comes in.
        private sealed partial class ExportState2
        {
            public List<string> Lines;
            public StringBuilder Buffer;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

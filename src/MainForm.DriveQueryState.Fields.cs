using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App {
    public sealed partial class MainForm : Form {
        private sealed partial class ClickContext {
            /// <summary>
            /// Both label updates run in the same order as ResultContext.ShowMessage: the ready
            /// state first, then the text, which is the last write to the label.
            /// </summary>
            private void LoadDisplay() {
                Holder1132.Set(Owner.messageLabel, ReadyMessages.Current());
                ControlTextSetter.Set(Owner.messageLabel, ResourceStrings.GetKey(404864));
            }

            /// <summary>
            /// Carries a message and its ClickContext together, so ShowMessage can later put that
            /// message on the owner's label.
            /// </summary>
            private sealed class ResultContext {
                public MainForm.ClickContext Context;
                public string Message;

                public void ShowMessage() {
                    Holder1132.Set(Context.Owner.messageLabel, ReadyMessages.Current());
                    ControlTextSetter.Set(Context.Owner.messageLabel, Message);
                }
            }
        }

        private sealed partial class DriveQueryState {
            public int TotalCount;
            public int RowCount;
            public string ComputerName;
            public string UserName;
            public ManagementScope Scope8;
            public uint DriveType;
            public Bitmap Icon;
            public string DisplayName;
            public string[] RawData;
            public long Capacity;
            public long LastCapacity;
            public string SizeText;
            public uint SizeUnit;
            public string QueryFilter;
            public DataTable ResultTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public EnumerationOptions Options;
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}

/*
 * Sets the owner form's messageLabel for a device query. UpdateView shows text from a fixed
 * resource key, and LoadTask.Report shows a message stored in its own field. Both first pass the
 * label and the default ready message to Holder1132.Set, then set the label text. LoadContext14
 * groups an output box, a buffer, framing strings, run state, a cancellation token and a pending
 * task with their owning form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Text;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DeviceQuery
        {
            private void UpdateView()
            {
                Holder1132.Set(OwnerForm.messageLabel, ReadyMessages.GetDefault());
                ControlTextSetter.Set(OwnerForm.messageLabel, ResourceStrings.GetKey(404864));
            }

            /// <summary>
            /// Carries the owning query and a message, so the label update can run later from this
            /// object alone.
            /// </summary>
            private sealed class LoadTask
            {
                public MainForm.DeviceQuery Owner;
                public string Message;

                /// <summary>
                /// Owner must be assigned first, because the label is reached through
                /// Owner.OwnerForm.
                /// </summary>
                public void Report()
                {
                    Holder1132.Set(Owner.OwnerForm.messageLabel, ReadyMessages.GetDefault());
                    ControlTextSetter.Set(Owner.OwnerForm.messageLabel, Message);
                }
            }
        }

        private sealed partial class LoadContext14
        {
            public System.Windows.Forms.RichTextBox OutputBox;
            public System.Text.StringBuilder Buffer;
            public string Prefix;
            public string Suffix;
            public string Title;
            public string Separator;
            public string Footer;
            public bool IsRunning;
            public int LineCount;
            public System.Threading.CancellationToken Cancellation;
            public System.Threading.Tasks.Task<int> PendingTask;
            public MainForm Owner;
        }
    }
}

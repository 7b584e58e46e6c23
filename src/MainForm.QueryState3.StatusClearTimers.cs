/*
 * Two timer handlers clear the text of the owning form's statusLabel2 when a System.Timers.Timer
 * elapses, and ExportContext carries the per-run state of a load. Each handler passes the label
 * and a clearing action to Holder18.Invoke, then passes its own PollTimer to
 * InstanceHolder056.Invoke. The clearing action writes an empty string through ControlTextSetter.
 */
#region Using Directives

using System;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net.Cache;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Management;
using System.Runtime.Caching;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

#endregion


namespace App {
    public sealed partial class MainForm: Form {
        #region Classes

        private sealed partial class QueryState3 {

            #region Methods

            private sealed partial class ElapsedState {
                /// <summary>
                /// Elapsed on a System.Timers.Timer runs on a thread-pool thread unless a
                /// SynchronizingObject is set, so the label is not written directly here.
                /// </summary>
                public void OnPollTick(object sender, ElapsedEventArgs e) {
                    Holder18.Invoke(Owner.Owner.statusLabel2, new Action(ClearStatusMessage));
                    // The timer is handed on only after the clearing call has been made.
                    InstanceHolder056.Invoke(PollTimer);
                }

                private void ClearStatusMessage() {
                    ControlTextSetter.Invoke(Owner.Owner.statusLabel2, "");
                }
            }

            /// <summary>
            /// Follows the same steps as ElapsedState, but reaches the form through the Refresher
            /// field.
            /// </summary>
            private sealed class PollRetryState {
                public QueryState3 Refresher;
                public System.Timers.Timer PollTimer;

                /// <summary>
                /// Refresher and PollTimer must both be set before the timer elapses, because both
                /// are read here.
                /// </summary>
                public void OnRetryPollTick(object sender, ElapsedEventArgs e) {
                    Holder18.Invoke(Refresher.Owner.statusLabel2, new Action(ClearRetryStatusMessage));
                    InstanceHolder056.Invoke(PollTimer);
                }

                private void ClearRetryStatusMessage() {
                    ControlTextSetter.Invoke(Refresher.Owner.statusLabel2, "");
                }
            }

            #endregion //Methods
        }

        private sealed partial class ExportContext {
            public string SourceName;
            public Bitmap NormalImage;
            public Bitmap HoverImage;
            public Bitmap PressedImage;
            public Bitmap DisabledImage;
            public Bitmap FocusImage;
            public DataTable PageData;
            public DataGridView GridView;
            /// <summary>
            /// Stores a token so the load can be cancelled; this type only holds it.
            /// </summary>
            public CancellationToken CancelSignal;
            /// <summary>
            /// Yields an int when the load finishes; ErrorText sits beside it so a failure can be
            /// recorded.
            /// </summary>
            public Task<int> LoadTask;
            public MainForm Owner;
            public string SearchText;
            public string ErrorText;
        }

        #endregion //Classes
    }
}

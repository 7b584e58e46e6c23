/*
 * Four nested handler classes share an identical Run method: each converts its Sender with
 * CheckedListBoxAsserter.AsCheckedListBox, passes the result through
 * InstanceHolder034.InvokeMember, and gives that value to the owner's RefreshDirtyState. Owner and
 * Sender must both be assigned before Run is called.
 */
using System.Windows.Forms;

namespace App
{
    public sealed partial class OptionsForm : Form
    {
        private sealed class ActionHandlerA
        {
            /// <summary>
            /// Run calls RefreshDirtyState on this form directly, with no null check.
            /// </summary>
            public OptionsForm Owner;
            public object Sender;

            public void Run()
            {
                // All four handler classes run this same call, so a change here should be repeated
                // in the other three.
                Owner.RefreshDirtyState(InstanceHolder034.InvokeMember(CheckedListBoxAsserter.AsCheckedListBox(Sender)));
            }
        }

        private sealed class ActionHandlerB
        {
            public OptionsForm Owner;
            public object Sender;

            public void Run()
            {
                Owner.RefreshDirtyState(InstanceHolder034.InvokeMember(CheckedListBoxAsserter.AsCheckedListBox(Sender)));
            }
        }

        private sealed class ActionHandlerC
        {
            public OptionsForm Owner;
            public object Sender;

            public void Run()
            {
                Owner.RefreshDirtyState(InstanceHolder034.InvokeMember(CheckedListBoxAsserter.AsCheckedListBox(Sender)));
            }
        }

        private sealed class ActionHandlerD
        {
            public OptionsForm Owner;
            public object Sender;

            public void Run()
            {
                Owner.RefreshDirtyState(InstanceHolder034.InvokeMember(CheckedListBoxAsserter.AsCheckedListBox(Sender)));
            }
        }
    }
}

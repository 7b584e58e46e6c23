/*
 * Loads a report for a file path into a rich text box and reflects the outcome on the main form's
 * labels, buttons and progress control. DocumentLoader keeps its inputs and results in public
 * fields. ReadDocument fills buffer from owner.BuildReport and returns a resource id.
 * ApplyLoadResult reads pendingRead through HashRing to choose a branch, and its display branch
 * depends on buffer having been set. ErrorNotifier and LoadContext each capture a message so a
 * label update can be handed over as a parameterless callback, while AsyncQueryContext only
 * declares state.
 */
namespace App
{
    using System;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public sealed partial class MainForm : Form
    {
        private sealed partial class DriveQueryState
        {
            /// <summary>
            /// Uses the same two-call label update as LoadContext.Report and ErrorNotifier.Notify,
            /// but with a fixed resource string instead of a captured message.
            /// </summary>
            private void ShowStartupError()
            {
                Holder1132.Invoke(Owner.messageLabel, ReadyMessages.Invoke());
                ControlTextSetter.Invoke(Owner.messageLabel, ResourceStrings.GetKey(404864));
            }

            /// <summary>
            /// Captures the owning DriveQueryState and a message so that Report can later write
            /// that message to the owner's messageLabel without taking arguments.
            /// </summary>
            private sealed class LoadContext
            {
                public MainForm.DriveQueryState parent;
                public string message;

                public void Report()
                {
                    Holder1132.Invoke(parent.Owner.messageLabel, ReadyMessages.Invoke());
                    ControlTextSetter.Invoke(parent.Owner.messageLabel, message);
                }
            }
        }

        private sealed class DocumentLoader
        {
            public RichTextBox outputBox;
            public StringBuilder buffer;
            public string filePath;
            public string fileName;
            public int bytesRead;
            public CancellationToken cancellation;
            public Task<int> pendingRead;
            public MainForm owner;

            /// <summary>
            /// Returns one resource id when the check after BuildReport ends in
            /// OperationCanceledException, and a second id in every other case. That includes the
            /// case where an exception from BuildReport was shown in a message box, after which
            /// buffer keeps whatever it held before.
            /// </summary>
            public int ReadDocument()
            {
                try
                {
                    buffer = owner.BuildReport(filePath);
                    // CancelThrow runs only when DispatchRoot reports true for the token; any
                    // exception from it other than OperationCanceledException falls through to the
                    // outer handler.
                    if (DispatchRoot.Invoke(ref cancellation))
                    {
                        try
                        {
                            CancelThrow.Invoke(ref cancellation);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(99888);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message combines a resource string with BlockPool's result for the
                    // exception, and execution then continues to the final return instead of
                    // rethrowing.
                    MessageBoxer.Invoke(StaticHolder123.Invoke(ResourceStrings.GetKey(405241), BlockPool.Invoke(ex)));
                }
                return Constants.GetResourceId(99892);
            }

            public void ApplyLoadResult()
            {
                owner.Progress.AutoSizeEnabled = Constants.GetResourceId(99896) != 0;
                ControlEnabler.Invoke(owner.Progress, Constants.GetResourceId(99900) != 0);
                // HashRing's result for pendingRead is compared against three resource ids in
                // turn. The first match posts an error message and returns, the second
                // reinitialises the controls and returns, and the third displays the report.
                if (HashRing.Invoke(pendingRead) == Constants.GetResourceId(99904))
                {
                    ErrorNotifier notifier = new ErrorNotifier();
                    notifier.loader = this;
                    // cancellationSource is assigned Holder44.TokenSource both here and on the
                    // path below, so every call leaves it set to that value.
                    owner.cancellationSource = Holder44.TokenSource;
                    // fileName appears in the message only when GraphSegment accepts EmptyValues'
                    // result and the resource string; otherwise a fixed resource string is used.
                    notifier.message = GraphSegment.Invoke(EmptyValues.Invoke(), ResourceStrings.GetKey(404465))
                        ? ExplorerSlot114.Invoke(ResourceStrings.GetKey(404692), fileName)
                        : ResourceStrings.GetKey(404472);
                    // Notify is handed to Holder18 together with messageLabel rather than called
                    // here.
                    Holder18.Invoke(owner.messageLabel, new Action(notifier.Notify));
                    return;
                }
                owner.cancellationSource = Holder44.TokenSource;
                if (ExplorerSlot110.Invoke(ComponentHolder111.Invoke(owner.messageLabel), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(owner.messageLabel, "");
                }
                if (HashRing.Invoke(pendingRead) == Constants.GetResourceId(99908))
                {
                    owner.InitializeControls2();
                    return;
                }
                if (HashRing.Invoke(pendingRead) == Constants.GetResourceId(99912))
                {
                    ControlTextSetter.Invoke(owner.messageLabel, "");
                    // bytesRead is set here to one of two resource ids, chosen by whether buffer's
                    // length exceeds a third id. The chosen value feeds the timing message and
                    // decides the branch below.
                    bytesRead = LengthReader.Invoke(buffer) > Constants.GetResourceId(99916)
                        ? Constants.GetResourceId(99924)
                        : Constants.GetResourceId(99920);
                    StatusTextSetter.Invoke(owner.statusLabel3, ExecutionTimer.BuildTimingMessage(bytesRead));
                    if (bytesRead > Constants.GetResourceId(99928))
                    {
                        ControlEnabler.Invoke(owner.FilterPanel, Constants.GetResourceId(99932) != 0);
                        SelfHolder88.Invoke(outputBox, owner.HighlightColor);
                        Holder1132.Invoke(outputBox, SelfHolder392.Invoke());
                        // This is the only place where the report text in buffer reaches
                        // outputBox.
                        ControlTextSetter.Invoke(outputBox, BlockPool.Invoke(buffer));
                        ControlEnabler.Invoke(owner.manualApplyButton, Constants.GetResourceId(99936) != 0);
                        ControlEnabler.Invoke(owner.manualResetButton, Constants.GetResourceId(99940) != 0);
                        if (owner.filterEnabled)
                        {
                            ComponentHolder084.Invoke(owner.historyList);
                        }
                        if (owner.isConnected)
                        {
                            SharedHolder133.Invoke(ResourceStrings.GetKey(162284));
                        }
                    }
                    else
                    {
                        // Shorter results skip the output box: the label gets
                        // AlternateColorPalette2's result and a resource message, and selectedItem
                        // is passed to ComponentHolder084.
                        Holder1132.Invoke(owner.messageLabel, AlternateColorPalette2.Invoke());
                        ControlTextSetter.Invoke(owner.messageLabel, ResourceStrings.GetKey(404538));
                        ComponentHolder084.Invoke(owner.selectedItem);
                    }
                    // Both buttons are updated on either branch, but only when the third status
                    // value matched.
                    SelfHolder08.Invoke(owner.loadButton, Constants.GetResourceId(99944) != 0);
                    SelfHolder08.Invoke(owner.browseButton2, Constants.GetResourceId(99948) != 0);
                }
                // SecondarySearchBox takes precedence, and selectedItem is used only when
                // StaticHolder059 rejects the search box.
                if (StaticHolder059.Invoke(owner.SecondarySearchBox))
                {
                    ComponentHolder084.Invoke(owner.SecondarySearchBox.Value2);
                }
                else if (StaticHolder059.Invoke(owner.selectedItem))
                {
                    ComponentHolder084.Invoke(owner.selectedItem.Value2);
                }
                // Reached by every path except the two early returns.
                owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
            }

            private sealed class ErrorNotifier
            {
                public MainForm.DocumentLoader loader;
                public string message;

                public void Notify()
                {
                    Holder1132.Invoke(loader.owner.messageLabel, ReadyMessages.Invoke());
                    ControlTextSetter.Invoke(loader.owner.messageLabel, message);
                }
            }
        }

        private sealed partial class AsyncQueryContext
        {
            /// <summary>
            /// Only state is declared in this part of AsyncQueryContext. Its Owner, cancellation
            /// and PendingTask fields have the same types as DocumentLoader's owner, cancellation
            /// and pendingRead.
            /// </summary>
            public string sourcePath;
            public RichTextBox OutputBox;
            public StringBuilder ResultText;
            public string QueryText;
            public string headerText;
            public string footerText;
            public string sectionName;
            public string channelName;
            public string formatName;
            public uint revision;
            public bool isEnabled;
            public string localeCode;
            public string sourceLabel;
            public int retryCount;
            public int RowCount;
            public CancellationToken cancellation;
            public Task<int> PendingTask;
            public MainForm Owner;
        }
    }
}

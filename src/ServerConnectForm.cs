/*
 * Drives a server connection from a form, building a WMI management scope on a background worker
 * and then updating the form's controls with the outcome. ConnectWorkflow.Execute stops status
 * updates, sets the enabled state of the controls and then picks one of several outcomes, each
 * ending in a status message, a call to the error handler or focus on the user name box.
 * WmiConnectWorker passes its Scope field from the background DoWork handler to the completion
 * handler, which starts the search only when a scope was produced. SearchContext carries the
 * address and owning form into that worker.
 */
#pragma warning disable 1591
namespace App {
    using System.ComponentModel;
    using System.Security.Principal;
    using System.DirectoryServices.ActiveDirectory;
    using System.ServiceProcess;
    using Microsoft.CSharp;
    using System.DirectoryServices;
    using System.DirectoryServices.AccountManagement;
    using System.Management;
    using System.Management.Automation;
    using System.Windows.Forms;
    public sealed partial class ServerConnectForm : Form {
        private sealed partial class ConnectWorkflow {
            public void Execute() {
                // The form keeps this token source so later work can be cancelled through it.
                Form.cancellationSource = Holder44.TokenSource;
                ControlEnabler.Invoke(Form.logoPictureBox, Constants.GetResourceId(110264) != 0);
                StatusUpdater.StopUpdates();
                ControlEnabler.Invoke(Form.inputTextBox, Constants.GetResourceId(110268) != 0);
                // The HashRing result is compared with two fixed values in turn; a match on either
                // ends the method before the trace flag is touched.
                if (HashRing.Invoke(PendingCount) == Constants.GetResourceId(110272)) {
                    MainForm.ApplicationDirectory = ResourceStrings.GetKey(28908);
                    ConnectionErrorHandler.Call(Form);
                    return;
                } if (HashRing.Invoke(PendingCount) == Constants.GetResourceId(110276)) {
                    SelfHolder88.Invoke(Form.UserNameTextBox, SelfHolder1042.Call());
                    Holder1132.Invoke(Form.StatusLabel, Holder55.Call());
                    // ErrorMessage is formatted into a resource template, so the label shows the
                    // failure text inside a fixed phrase.
                    ControlTextSetter.Invoke(Form.StatusLabel, ExplorerSlot114.Call(ResourceStrings.GetKey(427424), ErrorMessage));
                    bool focused = ComponentHolder084.Invoke(Form.UserNameTextBox);
                    SelfHolder04.Invoke(Form.UserNameTextBox);
                    return;
                } ServerConnectForm.IsTraceEnabled = (Attempt == 0 ? Constants.GetResourceId(110284) : Constants.GetResourceId(110280)) != 0;
                if (ServerConnectForm.IsTraceEnabled) {
                    MainForm.ApplicationDirectory = ResourceStrings.GetKey(136264);
                    // The worker is acted on before the error handler runs, so the handler sees it
                    // after this call.
                    InstanceHolder056.Invoke(Form.Worker);
                    ConnectionErrorHandler.Call(Form);
                    return;
                } if (!ServerConnectForm.IsTraceEnabled) {
                    bool refocused = ComponentHolder084.Invoke(Form.UserNameTextBox);
                    SelfHolder04.Invoke(Form.UserNameTextBox);
                }
            }

            private void ResetProgressLabel() {
                SelfHolder88.Invoke(Form.UserNameTextBox, SelfHolder1042.Call());
            }

            private void ClearStatusLabel() {
                SelfHolder88.Invoke(Form.UserNameTextBox, SelfHolder1042.Call());
            }

            private void ShowErrorText() {
                Holder1132.Invoke(Form.StatusLabel, Holder55.Call());
                ControlTextSetter.Invoke(Form.StatusLabel, ResourceStrings.GetKey(427465));
            }

            public void ReadServerProperty() {
                // PropertyValue keeps the value read for ErrorMessage, and the same lookup is
                // repeated for the test below.
                PropertyValue = PropertyReader.Invoke(Form.serviceList, ErrorMessage);
                if (PropertyReader.Invoke(Form.serviceList, ErrorMessage) == Constants.GetResourceId(110288)) {
                    int addedIndex = ListAdder.Invoke(SingletonHolder81.Invoke(Form.serviceList), ErrorMessage);
                    int foundIndex = StringGetter.Invoke(InstanceHolder34.Invoke(ExplorerSlot41.Call()), ErrorMessage);
                }
            }

            /// <summary>
            /// Pairs a workflow with a title so either status method can format that title into the
            /// form's status label.
            /// </summary>
            private sealed class ReaderState {
                public ServerConnectForm.ConnectWorkflow WorkflowState;
                public string Title;

                public void ApplyStatusText() {
                    Holder1132.Invoke(WorkflowState.Form.StatusLabel, Holder55.Call());
                    ControlTextSetter.Invoke(WorkflowState.Form.StatusLabel, ExplorerSlot114.Call(ResourceStrings.GetKey(427682), Title));
                }

                public void ApplyDefaultStatus() {
                    Holder1132.Invoke(WorkflowState.Form.StatusLabel, Holder55.Call());
                    ControlTextSetter.Invoke(WorkflowState.Form.StatusLabel, ExplorerSlot114.Call(ResourceStrings.GetKey(427424), Title));
                }
            }

            private void ResetHeaderLabel() {
                SelfHolder88.Invoke(Form.UserNameTextBox, SelfHolder1042.Call());
            }

            private void ShowWarningText() {
                Holder1132.Invoke(Form.StatusLabel, Holder55.Call());
                ControlTextSetter.Invoke(Form.StatusLabel, ResourceStrings.GetKey(427552));
            }

            private void ResetTitleLabel() {
                SelfHolder88.Invoke(Form.UserNameTextBox, SelfHolder1042.Call());
            }

            private void ShowFailureText() {
                Holder1132.Invoke(Form.StatusLabel, Holder55.Call());
                ControlTextSetter.Invoke(Form.StatusLabel, ResourceStrings.GetKey(427645));
            }
        }

        private sealed class SearchContext {
            public string ServerAddress;
            public ServerConnectForm Owner;
        }

        private sealed class WmiConnectWorker {
            public ServerConnectForm.SearchContext Request;
            public ManagementScope Scope;

            /// <summary>
            /// Runs on the worker thread, and its only result is the Scope field that
            /// OnWorkCompleted reads afterwards.
            /// </summary>
            public void OnDoWork(object sender, DoWorkEventArgs e) {
                Scope = Request.Owner.CreateScope(Request.ServerAddress);
            }

            public void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e) {
                // Either the check on the event arguments or a busy owner stops the handler here,
                // so no search starts even if a scope was built.
                if (EmptyCheck.Invoke(e) || Request.Owner.IsBusy) {
                    StatusUpdater.StopUpdates();
                    ControlEnabler.Invoke(Request.Owner.inputTextBox, Constants.GetResourceId(110292) != 0);
                    MessageBoxer.Call(ResourceStrings.GetKey(427727));
                    return;
                } if (Scope != null) Request.Owner.StartSearch(Request.ServerAddress, Scope); if (Scope == null) {
                    StatusUpdater.StopUpdates();
                    ControlEnabler.Invoke(Request.Owner.inputTextBox, Constants.GetResourceId(110296) != 0);
                    // The owner's worker is only acted on when it exists.
                    if (Request.Owner.Worker != null) InstanceHolder056.Invoke(Request.Owner.Worker);
                }
            }
        }
    }
}
#pragma warning restore 1591

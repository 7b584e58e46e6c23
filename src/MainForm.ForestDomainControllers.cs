/*
 * Updates the form's controls from background work. LogContext.ApplyResults and
 * DomainQueryState.ShowMachineName both store Holder44.TokenSource in Owner.cancellationSource,
 * then act only when HashRing.Invoke on ScanTask matches a resource constant. ApplyResults derives
 * StatusCode by comparing ReportBuilder's length with a threshold and writes a timing message from
 * it. Above a second threshold it also copies the report into OutputBox and enables the save and
 * cancel buttons. QueryDomainControllers runs a WMI query on MachineName, treats each result as a
 * server, looks up that server's forest and adds every domain and the server name to two sorted
 * lists on the owner.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.Management;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class LogContext
        {
            public void ApplyResults()
            {
                Owner.DenaryOption.IncludeSubfolders = Constants.GetResourceId(108780) != 0;
                ControlEnabler.Invoke(Owner.DenaryOption, Constants.GetResourceId(108784) != 0);
                // This is stored before either ScanTask check, so Owner.cancellationSource is set
                // whichever branch runs.
                Owner.cancellationSource = Holder44.TokenSource;
                if (HashRing.Invoke(ScanTask) == Constants.GetResourceId(108788))
                {
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(108792) != 0);
                    SelfHolder08.Invoke(Owner.directoryTarget, Constants.GetResourceId(108796) != 0);
                    SelfHolder08.Invoke(Owner.filterCheck, Constants.GetResourceId(108800) != 0);
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                }
                // StatusCode takes one of two resource values depending on whether ReportBuilder's
                // length is greater than the value for 108804. A length equal to that value gives
                // the value for 108808.
                StatusCode = LengthReader.Invoke(ReportBuilder) > Constants.GetResourceId(108804) ? Constants.GetResourceId(108812) : Constants.GetResourceId(108808);
                StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(StatusCode));
                if (HashRing.Invoke(ScanTask) == Constants.GetResourceId(108816))
                {
                    // The report text is copied only when StatusCode exceeds this threshold.
                    // Otherwise OutputBox keeps its contents, but the four controls below are
                    // still toggled.
                    if (StatusCode > Constants.GetResourceId(108820))
                    {
                        SelfHolder88.Invoke(OutputBox, Owner.HighlightColor);
                        Holder1132.Invoke(OutputBox, SelfHolder392.Create());
                        ControlTextSetter.Invoke(OutputBox, BlockPool.Invoke(ReportBuilder));
                        ComponentHolder084.Invoke(OutputBox);
                        ControlEnabler.Invoke(Owner.logSaveButton, Constants.GetResourceId(108824) != 0);
                        ControlEnabler.Invoke(Owner.cancelButton, Constants.GetResourceId(108828) != 0);
                    }
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(108832) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(108836) != 0);
                    SelfHolder08.Invoke(Owner.directoryTarget, Constants.GetResourceId(108840) != 0);
                    SelfHolder08.Invoke(Owner.filterCheck, Constants.GetResourceId(108844) != 0);
                }
                // methodField is tested first. filterCheck.Value2 is used only when the
                // methodField test fails.
                if (StaticHolder059.Invoke(Owner.methodField))
                {
                    ComponentHolder084.Invoke(Owner.methodField.Value2);
                }
                else if (StaticHolder059.Invoke(Owner.filterCheck))
                {
                    ComponentHolder084.Invoke(Owner.filterCheck.Value2);
                }
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }
        }
        private sealed class DomainQueryState
        {
            public string MachineName;
            public string WmiNamespace;
            public string QueryText;
            public TaskRunner2 Completion;
            public Task<int> ScanTask;
            public MainForm Owner;
            private static Action doneCallback;
            public int QueryDomainControllers()
            {
                try
                {
                    // The scope path is built from a resource string and WmiNamespace, and the
                    // owner connects it on MachineName.
                    ManagementScope scope = Owner.ConnectToScope(MachineName, StaticHolder123.Create(ResourceStrings.GetKey(424731), WmiNamespace));
                    ObjectQuery query = ZoomLevel.Create(QueryText);
                    ManagementObjectSearcher searcher = SharedInstanceHolder003.Create(scope, query);
                    ManagementObjectCollection results = QueryExecutor.Invoke(searcher);
                    foreach (ManagementObject item in results)
                    {
                        // Each WMI result supplies one server name, read from a property and
                        // converted to text.
                        string serverName = BlockPool.Invoke(PropertyReader.Invoke(item, ResourceStrings.GetKey(132773)));
                        DirectoryContext context = ExplorerSlot89.Create((DirectoryContextType)Constants.GetResourceId(108848), serverName);
                        Forest forest = ComponentHolder032.Create(context);
                        DomainCollection domains = ComponentHolder108.Invoke(forest);
                        foreach (Domain domain in domains)
                        {
                            // The domain's value is passed as both arguments. The server name is
                            // added once for each domain in its forest.
                            ContextMenu.Invoke(Owner.sortedSettings, Holder099.Invoke(domain), Holder099.Invoke(domain));
                            ContextMenu.Invoke(Owner.sortedEnvironment, serverName, serverName);
                        }
                    }
                    TaskRunner2 runner = Completion;
                    // doneCallback is static, so the no-op delegate is created on the first call
                    // and then shared by every instance.
                    if (doneCallback == null)
                    {
                        doneCallback = DoNothing;
                    }
                    runner.RunDetached(doneCallback);
                }
                catch
                {
                    // Any exception from connecting, querying or the forest lookup ends the whole
                    // loop here. Entries already added stay in both lists, and Completion is not
                    // run.
                    return Constants.GetResourceId(108852);
                }
                return Constants.GetResourceId(108856);
            }
            public void ShowMachineName()
            {
                Owner.cancellationSource = Holder44.TokenSource;
                if (HashRing.Invoke(ScanTask) == Constants.GetResourceId(108860))
                {
                    // The machine text is formatted into the label through a resource string
                    // before the view is refreshed.
                    string machine = TextConverter.Invoke(SharedHolder145.Create());
                    ControlTextSetter.Invoke(Owner.filterOptionsStatusLabel, ExplorerSlot114.Create(ResourceStrings.GetKey(424750), machine));
                    Owner.RefreshView(Constants.GetResourceId(108864));
                }
            }
            private static void DoNothing()
            {
            }
        }
        private sealed partial class RunContext
        {
            public RichTextBox OutputBox;
            public StringBuilder Transcript;
            public string Target;
            public List<string> Lines;
            public int LineCount;
            public string Prefix;
            public bool IsRunning;
            public CancellationToken CancelToken;
            public TaskRunner2 Completion;
            public Task<int> RunTask;
            public MainForm Owner;
            /// <summary>
            /// This field is static, so a single callback is shared by every RunContext.
            /// </summary>
            private static Action finishedCallback;
        }
    }
}

/*
 * Updates the owning form's controls after a run and declares the small data holders that the run
 * and forest steps share with MainForm. ContinueAfterTask first resets a shared option and stores
 * a cancellation source on the form. It then compares a value computed from RunTask with three
 * resource-derived constants, which leads to one of three outcomes: a deferred message in a hint
 * label, a reinitialisation of the form's controls, or a timing report followed by showing or
 * resetting output. The first two outcomes return early. MessageCallback carries the context and
 * text into that deferred label update.
 */
namespace App
{
    using System;
    using System.IO;
    using System.Security;
    using System.Runtime;
    using System.Text;
    using System.DirectoryServices;
    using System.Management;
    using System.ServiceProcess;
    using System.Timers;
    using System.Windows.Forms;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Windows.Forms.VisualStyles;
    using Microsoft.VisualBasic;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Management.Automation;
    using System.Management.Automation.Remoting;
    using System.Management.Automation.Runspaces;

    using System.Resources;

    using System.Runtime.Caching;


    using System.Security.Principal;

    using System.Net.Mail;

    using System.DirectoryServices.ActiveDirectory;

    public sealed partial class MainForm : Form
    {
        private sealed partial class RunContext
        {
            /// <summary>
            /// Reads Owner, RunTask, LineCount, OutputBox and Transcript from this context, so
            /// these must be set before the call. Owner is dereferenced on the first line and would
            /// throw before any branch is chosen.
            /// </summary>
            public void ContinueAfterTask()
            {
                Owner.DenaryOption.IncludeSubfolders = Constants.GetResourceId(108924) != 0;
                ControlEnabler.Invoke(
                    Owner.DenaryOption, Constants.GetResourceId(108928) != 0);
                // Stored before any branch can return, so every outcome leaves the form holding
                // the same token source.
                Owner.cancellationSource = Holder44.TokenSource;
                // HashRing.Invoke(RunTask) is evaluated again in each condition. Reaching the
                // third outcome therefore calls it up to three times, and each result is compared
                // with a different resource-derived constant.
                if (HashRing.Invoke(RunTask) == Constants.GetResourceId(108932))
                {
                    // Packs the target context and the text into one object, so the label update
                    // can be passed as a parameterless Action.
                    MessageCallback callback = new MessageCallback();
                    callback.Context = this;
                    callback.Message = SingletonHolder65.Create(
                        ResourceStrings.GetKey(421333),
                        ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(108936)));
                    // Returns right after handing over the update, which skips the closing status
                    // text and the field checks below.
                    Holder18.Invoke(Owner.HintLabel2, new Action(callback.ShowMessage));
                    return;
                }
                else if (HashRing.Invoke(RunTask) == Constants.GetResourceId(108940))
                {
                    // Empties the hint label before the form's controls are reinitialised. This
                    // branch also returns early.
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                    Owner.InitializeControls2();
                    return;
                }
                else if (HashRing.Invoke(RunTask) == Constants.GetResourceId(108944))
                {
                    // The timing message is built from LineCount and written before the threshold
                    // test, so it appears whether or not the transcript is shown.
                    StatusTextSetter.Invoke(Owner.statusLabel3,
                        ExecutionTimer.BuildTimingMessage(LineCount));

                    // Only a line count strictly above the resource-derived threshold shows the
                    // transcript. A count equal to or below it takes the reset path instead.
                    if (LineCount > Constants.GetResourceId(108948))
                    {
                        SelfHolder08.Invoke(
                            Owner.filterCheck,
                            Constants.GetResourceId(108952) != 0);
                        SelfHolder08.Invoke(
                            Owner.directoryTarget,
                            Constants.GetResourceId(108956) != 0);
                        SelfHolder08.Invoke(
                            Owner.loadButton,
                            Constants.GetResourceId(108960) != 0);
                        SelfHolder88.Invoke(
                            OutputBox,
                            Owner.HighlightColor);
                        Holder1132.Invoke(
                            OutputBox,
                            SelfHolder392.Create());
                        // The text derived from Transcript is set only after the two Invoke calls
                        // above have been applied to OutputBox; keep that order when adding steps.
                        ControlTextSetter.Invoke(
                            OutputBox, 
                            BlockPool.Invoke(Transcript));

                        bool outputResult = ComponentHolder084.Invoke(OutputBox);

                        ControlEnabler.Invoke(
                            Owner.logSaveButton,
                            Constants.GetResourceId(108964) != 0);
                        ControlEnabler.Invoke(
                            Owner.cancelButton,
                            Constants.GetResourceId(108968) != 0);
                    }
                    else
                    {
                        // The reset path applies a fixed resource string to the hint label. It
                        // also runs ControlClearer on logNotesText and outputBox2 and then applies
                        // Owner.TextColor to each of them.
                        InstanceHolder078.Invoke(
                            Owner.filterListView);
                        ControlEnabler.Invoke(
                            Owner.filterListView, 
                            Constants.GetResourceId(108972) != 0);
                        Holder1132.Invoke(
                            Owner.HintLabel2,
                            AlternateColorPalette2.Create());
                        ControlTextSetter.Invoke(Owner.HintLabel2, 
                            ResourceStrings.GetKey(404538));
                        ControlClearer.Invoke(
                            Owner.logNotesText);
                        SelfHolder88.Invoke(
                            Owner.logNotesText, 
                            Owner.TextColor);
                        Holder1132.Invoke(
                            Owner.logNotesText, 
                            SelfHolder392.Create());
                        ControlClearer.Invoke(
                            Owner.outputBox2);
                        SelfHolder88.Invoke(
                            Owner.outputBox2, 
                            Owner.TextColor);

                        ControlEnabler.Invoke(
                            Owner.outputBox2, 
                            Constants.GetResourceId(108976) != 0);
                    }
                }
                // Reached only after the third outcome or when no constant matched. filterCheck is
                // examined only when the methodField check is false.
                if (StaticHolder059.Invoke(Owner.methodField))
                {
                    bool methodResult = ComponentHolder084.Invoke(
                        Owner.methodField.Value2);
                }
                else if (StaticHolder059.Invoke(Owner.filterCheck))
                {
                    bool filterResult = ComponentHolder084.Invoke(
                        Owner.filterCheck.Value2);
                }
                // Runs last on every path that does not return early.
                Owner.SetStatusText(
                    ResourceStrings.GetKey(29012),
                    Captions.Create());
            }

            /// <summary>
            /// Holds what the deferred hint-label update needs, because ShowMessage is handed over
            /// as an Action that takes no arguments.
            /// </summary>
            private sealed class MessageCallback
            {
                public RunContext Context;
                public string Message;

                public MessageCallback()
                {
                }

                /// <summary>
                /// Context must be assigned before this runs. ReadyMessages.Create() is applied to
                /// the label first, and then Message is written.
                /// </summary>
                public void ShowMessage()
                {
                    Holder1132.Invoke(Context.Owner.HintLabel2, 
                        ReadyMessages.Create());
                    ControlTextSetter.Invoke(Context.Owner.HintLabel2, Message);
                }
            }
        }

        private sealed partial class ForestContext
        {
            /// <summary>
            /// Plain field holder with an empty constructor, so every field stays at its default
            /// (null, false or 0) until a caller assigns it.
            /// </summary>
            public StringBuilder Output;
            public RichTextBox OutputBox;
            public List<string> Lines;
            public string Title;
            public string Indent;
            public Forest Forest;
            public bool UseLongFormat;
            public int ResultCount;
            /// <summary>
            /// ResultCount is a separate field from CountTask's result, and nothing shown here
            /// keeps the two in step.
            /// </summary>
            public Task<int> CountTask;
            public MainForm Owner;

            public ForestContext()
            {
            }
        }
    }
}

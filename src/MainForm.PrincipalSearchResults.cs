using Microsoft.VisualBasic;
using System;
using System.Text;
using System.Timers;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.DirectoryServices.AccountManagement;
using System.Windows.Forms.VisualStyles;
using System.Management;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Runtime.Caching;
using System.Threading;  //Для паралельных процессов
using App.Properties;
using System.Management.Automation;
using System.DirectoryServices;
using System.Management.Automation.Runspaces;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class SearchState
        {
            public void ApplySearchResults()
            {
                // The phase is reset to idle first, so it is already idle even when one of the
                // early returns below is taken.
                Owner.cancellationSource = LoadPhases.Idle;
                Owner.DenaryOption.IncludeSubfolders = Ints.GetResourceId(108136) != 0;
                Enabling.Invoke(Owner.DenaryOption, Ints.GetResourceId(108140) != 0);
                // The hint is cleared only when its current text matches the resource key compared
                // here; any other hint stays as it is.
                if (ExplorerSlot110.Invoke(ComponentHolder111.Invoke(Owner.HintLabel2), ResourceStrings.GetKey(192616)))
                {
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                }
                // The task status is read fresh for each branch, and each matching branch returns
                // early or falls through to the shared status text at the end.
                if (TaskStatus2.Invoke(SearchTask) == Ints.GetResourceId(108144))
                {
                    // The message is built once, before the delegate runs, and the lambda only
                    // captures the finished string.
                    string message = SingletonHolder65.Invoke(ResourceStrings.GetKey(421333), ObjectArrayFactory.CreateObjectArray(Ints.GetResourceId(108148)));
                    // The hint label is changed through a delegate passed with the label itself,
                    // so its colour and its text are set together in one call.
                    Holder18.Invoke(Owner.HintLabel2, new Action(() =>
                    {
                        Holder1132.Invoke(Owner.HintLabel2, ReadyMessages.Invoke());
                        ControlTextSetter.Invoke(Owner.HintLabel2, message);
                    }));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(ComponentHolder034.Invoke(ItemAccess.Invoke(Owner.filterListView))));
                    SelfHolder08.Invoke(Owner.directoryTarget, Ints.GetResourceId(108152) != 0);
                    SelfHolder08.Invoke(Owner.filterOptionsDropDown, Ints.GetResourceId(108156) != 0);
                    Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
                    // This branch returns early, so it sets the status text itself rather than
                    // reaching the common call below.
                    return;
                }
                if (TaskStatus2.Invoke(SearchTask) == Ints.GetResourceId(108160))
                {
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                    SelfHolder08.Invoke(Owner.directoryTarget, Ints.GetResourceId(108164) != 0);
                    SelfHolder08.Invoke(Owner.filterOptionsDropDown, Ints.GetResourceId(108168) != 0);
                    SelfHolder08.Invoke(Owner.hostPanel, Ints.GetResourceId(108172) != 0);
                    ComponentHolder084.Invoke(Owner.filterCheck.Value2);
                    // This branch returns without setting the status text at the end of the
                    // method.
                    return;
                }
                if (TaskStatus2.Invoke(SearchTask) == Ints.GetResourceId(108176))
                {
                    SelfHolder08.Invoke(Owner.hostPanel, Ints.GetResourceId(108180) != 0);
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(ComponentHolder034.Invoke(ItemAccess.Invoke(Owner.filterListView))));
                    ControlTextSetter.Invoke(Owner.HintLabel2, "");
                    // Entries in the list view are counted again here, after the status text is
                    // set, so both read the same item count.
                    if (ComponentHolder034.Invoke(ItemAccess.Invoke(Owner.filterListView)) > Ints.GetResourceId(108184))
                    {
                        Enabling.Invoke(Owner.filterFooterLabel, Ints.GetResourceId(108188) != 0);
                        ControlTextSetter.Invoke(Owner.filterNoteLabel, ExplorerSlot114.Invoke(ResourceStrings.GetKey(138550), ComponentHolder034.Invoke(ItemAccess.Invoke(Owner.filterListView))));
                        SelfHolder08.Invoke(Owner.filterCheck, Ints.GetResourceId(108192) != 0);
                        Enabling.Invoke(Owner.filterCheck, Ints.GetResourceId(108196) != 0);
                        Enabling.Invoke(Owner.filterDetailLabel, Ints.GetResourceId(108200) != 0);
                        ControlTextSetter.Invoke(Owner.filterHeadingLabel, "");
                        SelfHolder08.Invoke(Owner.methodField, Ints.GetResourceId(108204) != 0);
                        Enabling.Invoke(Owner.methodField, Ints.GetResourceId(108208) != 0);
                        SelfHolder08.Invoke(Owner.filterListView, Ints.GetResourceId(108212) != 0);
                        Enabling.Invoke(Owner.filterListView, Ints.GetResourceId(108216) != 0);
                        // A second count check inside the non-empty branch splits one case from
                        // the rest; its threshold and the outer one are both looked up by resource
                        // id, not fixed in code.
                        if (ComponentHolder034.Invoke(ItemAccess.Invoke(Owner.filterListView)) == Ints.GetResourceId(108220))
                        {
                            SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(108224) != 0);
                            Enabling.Invoke(Owner.methodField, Ints.GetResourceId(108228) != 0);
                            ControlBinder.Invoke(CrosshairOverlay.Invoke(ItemAccess.Invoke(Owner.filterListView), Ints.GetResourceId(108232)), Ints.GetResourceId(108236) != 0);
                            SelfHolder88.Invoke(Owner.filterCheck.Value2, InstanceHolder55.Invoke());
                            ComponentHolder084.Invoke(Owner.filterListView);
                        }
                        else
                        {
                            Enabling.Invoke(Owner.filterHeadingLabel, Ints.GetResourceId(108240) != 0);
                            SelfHolder88.Invoke(Owner.filterCheck.Value2, ErrorTable.Invoke());
                            ComponentHolder084.Invoke(Owner.methodField.Value2);
                        }
                    }
                    else
                    {
                        // When the count is not above the threshold, the list view is handled here
                        // and the hint shows a fixed resource message with an alternate colour.
                        InstanceHolder078.Invoke(Owner.filterListView);
                        SelfHolder88.Invoke(Owner.filterCheck.Value2, FailureValueFactory.Invoke());
                        Holder1132.Invoke(Owner.HintLabel2, AlternateColorPalette2.Invoke());
                        ControlTextSetter.Invoke(Owner.HintLabel2, ResourceStrings.GetKey(404538));
                        ComponentHolder084.Invoke(Owner.filterCheck.Value2);
                        SelfHolder04.Invoke(Owner.filterCheck.Value2);
                    }
                    SelfHolder08.Invoke(Owner.directoryTarget, Ints.GetResourceId(108244) != 0);
                    SelfHolder08.Invoke(Owner.filterOptionsDropDown, Ints.GetResourceId(108248) != 0);
                }
                // Every path that did not return early ends here and sets the same status text.
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
            }

            private void UpdateCancelState()
            {
                VisitorCore.Invoke(Owner.filterOptionsOtherCheckBox, Ints.GetResourceId(108252) != 0);
            }

            /// <summary>
            /// Refreshes the list view from the collected result items, and does nothing when the
            /// item count is not above the threshold.
            /// </summary>
            public void RefreshResults()
            {
                if (ListCounter.Invoke(ResultItems) > Ints.GetResourceId(108256))
                {
                    ParserDeck.Invoke(Owner.filterListView);
                    // Items are added as one range after the call on the list view above, then a
                    // sort order taken from a resource id is applied.
                    ItemRangeAdder.Invoke(ItemAccess.Invoke(Owner.filterListView), InstanceHolder75.Invoke(ResultItems));
                    StaticHolder098.Invoke(Owner.filterListView, (System.Windows.Forms.SortOrder)Ints.GetResourceId(108260));
                    MessageHolder.Invoke(Owner.filterListView);
                    SharedInstanceHolder106.Invoke(Owner.filterListView);
                }
            }
        }

        private sealed class EntryFilter
        {
            public string Pattern;
            public MainForm Owner;

            /// <summary>
            /// Tests one entry's key against the pattern, but only when the method field's text
            /// passes the string check; otherwise it returns a fixed result taken from a resource
            /// id.
            /// </summary>
            public bool Matches(KeyValuePair<string, object> entry)
            {
                if (!StringChecks.Invoke(ComponentHolder111.Invoke(Owner.methodField)))
                {
                    // The comparison result is mapped to 1 or 0 first and then compared again, so
                    // the method returns a boolean.
                    return (RadioHolder.Invoke(PairKeyReader.Invoke(ref entry), Pattern, Ints.GetResourceId(108264), (StringComparison)Ints.GetResourceId(108268)) == Ints.GetResourceId(108272) ? 1 : 0) == Ints.GetResourceId(108276);
                }
                return Ints.GetResourceId(108280) != 0;
            }
        }

        private sealed partial class ExpiryChecker
        {
            public string identity;
            public RichTextBox resultBox;
            public StringBuilder outputBuilder;
            public string targetName;
            public string filterText;
            public string manager;
            public int lineCount;
            public CancellationToken cancelToken;
            public Task<int> searchTask;
            public MainForm owner;
        }
    }
}

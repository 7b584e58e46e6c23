/*
 * Fills a DataTable from a WMI query. LoadWmiData runs the query for MachineName and NamespaceName
 * and walks the results. For each item whose value of one property differs from the value held in
 * PreviousUsage, it builds a row from properties of two embedded objects, maps numeric codes to an
 * icon and to texts, and adds data obtained through Owner.ProgressInfo. Cancellation is checked
 * before the loop, twice per item and after each added row, and each stop returns an int looked up
 * from its own resource id. Counters and last-seen values are FormContext fields, so they carry
 * over between rows and between calls, while failures end in a label update or a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App {
    public sealed partial class MainForm : Form {
        private sealed partial class FillTableWorker {
            /// <summary>
            /// Sets messageLabel in two steps: Holder1132 is called with the label and the result
            /// of ReadyMessages.Call(), and then ControlTextSetter writes a fixed resource string
            /// to the label.
            /// </summary>
            private void ApplyStatus() {
                Holder1132.Invoke(
                    Owner.messageLabel, ReadyMessages.Call());
                ControlTextSetter.Invoke(Owner.messageLabel, ResourceStrings
                    .GetKey(404864));
            }

            /// <summary>
            /// Carries the two inputs for a deferred label update, so Apply can run later without
            /// arguments. Both fields must be set before Apply is called.
            /// </summary>
            private sealed class LabelUpdate {
                /// <summary>
                /// Supplies Owner, whose messageLabel is the control that Apply updates.
                /// </summary>
                public MainForm.FillTableWorker Context;

                /// <summary>
                /// The text written to the label, taking the place of the fixed resource string
                /// used by ApplyStatus.
                /// </summary>
                public string Text;

                /// <summary>
                /// Uses the same order as ApplyStatus: the Holder1132 call comes first and the
                /// ControlTextSetter call second, with Text as the new label text.
                /// </summary>
                public void Apply() {
                    Holder1132.Invoke(
                        Context.Owner.messageLabel,
                        ReadyMessages.Call());
                    ControlTextSetter.Invoke(
                        Context.Owner.messageLabel,
                        Text);
                }
            }
        }

        private sealed partial class FormContext {
            /// <summary>
            /// Not read or written by LoadWmiData.
            /// </summary>
            public int Retries;
            public MainForm Owner;

            /// <summary>
            /// Numbering for added rows. It grows by a fixed step before each new row is numbered
            /// and is never reset here, so numbering continues across calls.
            /// </summary>
            public int RowCount;
            public string MachineName;
            public string NamespaceName;
            public ManagementScope Scope5;
            /// <summary>
            /// Reset to a default constant for every new row and overwritten only when the item has
            /// the code property. The value from the last row is also passed to
            /// FormatSystemMessage.
            /// </summary>
            public uint ErrorCode;
            /// <summary>
            /// Kept as a field, so when a code matches none of the three known values, the icon
            /// chosen for an earlier row is reused.
            /// </summary>
            public Bitmap StatusIcon;
            public string DisplayText;
            /// <summary>
            /// Set only when the item has the usage property. Otherwise the array from an earlier
            /// row stays in place.
            /// </summary>
            public string[] NameParts;
            public long CurrentUsage;
            /// <summary>
            /// Last usage value that produced a row. Consecutive items that repeat it are skipped.
            /// </summary>
            public long PreviousUsage;
            public string WqlQuery;
            public DataTable ResultTable;
            public DataGridView GridView;
            /// <summary>
            /// Passed by ref to DispatchRoot.Call and CancelThrow.Call at every checkpoint.
            /// </summary>
            public CancellationToken CancelToken;
            public EnumerationOptions EnumOptions;
            public Task<int> LoadTask;

            /// <summary>
            /// Returns an int. The value depends on whether the work finished, was cancelled at one
            /// of four checkpoints, or the query gave no results. Exceptions do not escape; they
            /// fall through to the final return.
            /// </summary>
            public int LoadWmiData() {
                ManagementObjectCollection results;
                ManagementObject item;
                ManagementBaseObject primaryInfo, secondaryInfo;
                DataRow row;
                string statusText;
                DateTime firstDate;
                uint stateCode;
                string nameValue;
                DateTime secondDate;
                // Starts from a cached delegate. A new Action is created only if that cache is
                // null when the management-error path needs it.
                Action showLoading = SingletonHolder142.Callback;
                try {
                    // The fourth argument is a bool that is true when the constant looked up from
                    // resource id 100700 is non-zero. EnumOptions is passed through unchanged.
                    results = LicenseManager.QueryWmi(
                        MachineName, NamespaceName, WqlQuery,
                        Constants.GetResourceId(100700) != 0, EnumOptions);
                    // First cancellation checkpoint. When DispatchRoot.Call reports true,
                    // CancelThrow.Call is expected to throw, and the OperationCanceledException is
                    // turned into a return value.
                    if (DispatchRoot.Call(ref CancelToken)) {
                        try {
                            CancelThrow.Call(ref CancelToken);
                        } catch (OperationCanceledException) {
                            return Constants.GetResourceId(100704);
                        }
                    }
                    // Runs after the cancellation check, so a cancelled call never reaches this
                    // null-result return.
                    if (results == null) {
                        return Constants.GetResourceId(100708);
                    }
                    // Scope5 is built once per call from a formatted string that contains
                    // MachineName and NamespaceName. It is handed to ProgressInfo for every row.
                    Scope5 = ManagementScopeFactory.Call(
                        ExplorerSlot15.Call(ResourceStrings.GetKey(144837),
                            MachineName, NamespaceName));
                    // The enumerator is released in the finally block below. That block runs for
                    // every exit from the loop, including the early cancellation returns.
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(results);
                    try {
                        while (EnumeratorCursor.Invoke(enumerator)) {
                            // Each element is cast to ManagementObject before its properties are
                            // read.
                            item = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));

                            if (DispatchRoot.Call(ref CancelToken)) {
                                try {
                                    CancelThrow.Call(ref CancelToken);
                                } catch (OperationCanceledException) {
                                    return Constants.GetResourceId(100712);
                                }
                            }
                            // primaryInfo and secondaryInfo are the embedded objects that supply
                            // every column value written below.
                            primaryInfo = ManagementBaseObjectCaster.CastToManagementBaseObject(
                                PropertyReader.Invoke(item,
                                    ResourceStrings.GetKey(404941)));
                            ManagementBaseObject extraInfo = ManagementBaseObjectCaster.CastToManagementBaseObject(
                                PropertyReader.Invoke(item,
                                    ResourceStrings.GetKey(404950)));
                            secondaryInfo = ManagementBaseObjectCaster.CastToManagementBaseObject(
                                PropertyReader.Invoke(item,
                                    ResourceStrings.GetKey(404957)));

                            // Second checkpoint, after the property reads and before any row is
                            // built.
                            if (DispatchRoot.Call(ref CancelToken)) {
                                try {
                                    CancelThrow.Call(ref CancelToken);
                                } catch (OperationCanceledException) {
                                    return Constants.GetResourceId(100716);
                                }
                            }
                            // Items without the usage property are skipped entirely and produce no
                            // row.
                            if (PropertyReader.Invoke(primaryInfo,
                                ResourceStrings.GetKey(108363)) != null) {
                                CurrentUsage =
                                    SharedInstanceHolder085.Call(
                                        PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(108363)));
                                // Only consecutive repeats are skipped. For usage values 5, 5, 7,
                                // 5, rows are made for the first 5, for 7 and for the last 5.
                                // PreviousUsage outlives the call, so a first item equal to the
                                // last value of an earlier call is skipped too.
                                if (CurrentUsage != PreviousUsage) {
                                    PreviousUsage = CurrentUsage;

                                    // The row comes from ResultTable, so the column names used
                                    // below must exist in that table.
                                    row = RowCreator.Invoke(ResultTable);
                                    // The assignment inside the argument increments RowCount
                                    // first, so the new count is the value formatted into the
                                    // first column.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(6583),
                                        ExplorerSlot114.Call(
                                            ResourceStrings.GetKey(2774),
                                            RowCount =
                                            RowCount + Constants.GetResourceId(100720)));
                                    statusText = "";
                                    // Starts each row at a default code. A row without the code
                                    // property therefore passes this default, and not the previous
                                    // row's code, to FormatSystemMessage.
                                    ErrorCode = (uint)Constants.GetResourceId(100724);
                                    if (PropertyReader.Invoke(primaryInfo,
                                        ResourceStrings.GetKey(404966)) != null) {
                                        ErrorCode =
                                            SharedHolder116.Call(
                                                PropertyReader.Invoke(primaryInfo,
                                                    ResourceStrings.GetKey(404966)));
                                        // Three known codes pick three icons. The icon column is
                                        // written only when the code property exists.
                                        if (ErrorCode == (uint)Constants.GetResourceId(100728)) {
                                            StatusIcon = InstanceHolder117.Call();
                                        } else if (ErrorCode == (uint)Constants.GetResourceId(100732)) {
                                            StatusIcon = Holder087.Call();
                                        } else if (ErrorCode == (uint)Constants.GetResourceId(100736)) {
                                            StatusIcon = Holder027.Call();
                                        }
                                        RowValues.Invoke(row,
                                            ResourceStrings.GetKey(3070), StatusIcon);
                                    }
                                    // Cleared again so that text left over from the icon step
                                    // cannot reach the type column.
                                    statusText = "";
                                    if (PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(404983)) !=
                                        null) {
                                        uint typeCode =
                                            SharedHolder116.Call(
                                                PropertyReader.Invoke(primaryInfo,
                                                    ResourceStrings.GetKey(404983)));
                                        {
                                            // The comparison against one threshold splits the four
                                            // known type codes into two pairs of equality checks.
                                            // Any other code leaves statusText empty, and that
                                            // empty text is still written.
                                            if (typeCode <= (uint)Constants.GetResourceId(100740)) {
                                                if (typeCode == (uint)Constants.GetResourceId(100744)) {
                                                    statusText = ResourceStrings.GetKey(405006);
                                                } else if (typeCode == (uint)Constants.GetResourceId(100748)) {
                                                    statusText = ResourceStrings.GetKey(405025);
                                                }
                                            } else {
                                                if (typeCode == (uint)Constants.GetResourceId(100752)) {
                                                    statusText = ResourceStrings.GetKey(405038);
                                                } else if (typeCode == (uint)Constants.GetResourceId(100756)) {
                                                    statusText = ResourceStrings.GetKey(405049);
                                                }
                                            }
                                            RowValues.Invoke(row,
                                                ResourceStrings.GetKey(71220), statusText);
                                        }
                                    }
                                    // Each of these columns gets the property value, or an empty
                                    // string when the property is null. The property is read
                                    // twice: once for the test and once for the value.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108161),
                                        PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(108161)) != null
                                            ? PropertyReader.Invoke(primaryInfo,
                                                ResourceStrings.GetKey(108161))
                                            : "");
                                    // The date is converted through BlockPool and
                                    // InstanceHolder1072 and then formatted by SlotGauge. If any
                                    // step throws, the exception is swallowed, this column stays
                                    // unset for the row, and the loop goes on.
                                    if (PropertyReader.Invoke(primaryInfo,
                                        ResourceStrings.GetKey(32937)) != null) {
                                        try {
                                            firstDate = InstanceHolder1072.Call(
                                                BlockPool.Invoke(
                                                    PropertyReader.Invoke(primaryInfo,
                                                        ResourceStrings.GetKey(32937))));
                                            RowValues.Invoke(row,
                                                ResourceStrings.GetKey(108178),
                                                SlotGauge.Call(ref firstDate));
                                        } catch {
                                        }
                                    }
                                    // The column key and the property key differ here. The value
                                    // comes from a property whose name is not the column name.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108210),
                                        PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(405064)) != null
                                            ? PropertyReader.Invoke(primaryInfo,
                                                ResourceStrings.GetKey(405064))
                                            : "");
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(14201),
                                        PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(14201)) != null
                                            ? PropertyReader.Invoke(primaryInfo,
                                                ResourceStrings.GetKey(14201))
                                            : "");
                                    // The cast to object gives both branches of the conditional a
                                    // common type, an int fallback versus a property value.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108223),
                                        PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(108223)) !=
                                        null
                                            ? PropertyReader.Invoke(primaryInfo,
                                                ResourceStrings.GetKey(108223))
                                            : (object)Constants.GetResourceId(100760));
                                    // The same property is read again and converted to a uint
                                    // state code. That code drives the state text and is passed to
                                    // FormatSystemMessage.
                                    stateCode =
                                        SharedHolder116.Call(
                                            PropertyReader.Invoke(primaryInfo,
                                                ResourceStrings.GetKey(108223)));
                                    statusText = "";
                                    {
                                        // Maps two ranges of three codes each onto cases 0 to 2.
                                        // With base A from id 100764, state A+1 gives offset 1. A
                                        // code outside A..A+2 is measured from the second base
                                        // instead. If it is also out of range there, no case
                                        // matches and an empty text is written.
                                        int stateOffset = (int)stateCode - Constants.GetResourceId(100764);
                                        if (stateOffset < 0 || stateOffset > 2) {
                                            stateOffset = (int)stateCode - Constants.GetResourceId(100768);
                                        }
                                        switch (stateOffset) {
                                            case 0: {
                                                statusText = ResourceStrings.GetKey(62350);
                                                break;
                                            }
                                            case 1: {
                                                statusText = ResourceStrings.GetKey(41937);
                                                break;
                                            }
                                            case 2: {
                                                statusText = ResourceStrings.GetKey(73012);
                                                break;
                                            }
                                        }
                                        RowValues.Invoke(row,
                                            ResourceStrings.GetKey(42477), statusText);
                                    }
                                    // nameValue is used both as a column value and as the lookup
                                    // key for ProgressInfo.QueryWmiValue.
                                    nameValue = PropertyReader.Invoke(primaryInfo,
                                            ResourceStrings.GetKey(108242)) != null
                                        ? BlockPool.Invoke(
                                            PropertyReader.Invoke(primaryInfo,
                                                ResourceStrings.GetKey(108242)))
                                        : "";
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108242), nameValue);
                                    // Scope5 goes to ProgressInfo first. The two ProgressInfo
                                    // queries for this row then run after it.
                                    SharedHolder130.Invoke(
                                        Owner.ProgressInfo, Scope5);
                                    DisplayText =
                                        Owner.ProgressInfo.QueryWmiValue(
                                            nameValue);
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108263), DisplayText);
                                    if (PropertyReader.Invoke(primaryInfo,
                                        ResourceStrings.GetKey(108363)) != null) {
                                        NameParts =
                                            Owner.ProgressInfo
                                                .QueryWmiProperties(
                                                    SharedInstanceHolder085.Call(
                                                        PropertyReader.Invoke(primaryInfo,
                                                            ResourceStrings.GetKey(108363))));
                                    }
                                    // The null test uses the element at one index, and the value
                                    // written comes from the element at another index of the same
                                    // array. Each index is looked up from its own resource id.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(112269),
                                        NameParts[
                                                Constants.GetResourceId(100772)] !=
                                        null
                                            ? NameParts[
                                                Constants.GetResourceId(100776)]
                                            : "");
                                    // When Owner.IsPaused is true, the column holds a message
                                    // built from the display text and this row's codes and
                                    // NameParts. Otherwise it holds Owner.ExportFileName.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(10934),
                                        Owner.IsPaused
                                            ? Owner.ProgressInfo.FormatSystemMessage(
                                                DisplayText, stateCode, ErrorCode, NameParts)
                                            : Owner.ExportFileName);
                                    // The remaining columns come from secondaryInfo and use the
                                    // same null fallbacks as before: an int constant, an empty
                                    // string, or an unset date on a conversion failure.
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108284),
                                        PropertyReader.Invoke(secondaryInfo,
                                            ResourceStrings.GetKey(108284)) != null
                                            ? PropertyReader.Invoke(secondaryInfo,
                                                ResourceStrings.GetKey(108284))
                                            : (object)Constants.GetResourceId(100780));
                                    if (PropertyReader.Invoke(secondaryInfo,
                                        ResourceStrings.GetKey(108307)) != null) {
                                        try {
                                            secondDate = InstanceHolder1072.Call(
                                                BlockPool.Invoke(
                                                    PropertyReader.Invoke(secondaryInfo,
                                                        ResourceStrings.GetKey(108307))));
                                            RowValues.Invoke(row,
                                                ResourceStrings.GetKey(108307),
                                                SlotGauge.Call(ref secondDate));
                                        } catch {
                                        }
                                    }
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108334),
                                        PropertyReader.Invoke(secondaryInfo,
                                            ResourceStrings.GetKey(108334)) != null
                                            ? PropertyReader.Invoke(secondaryInfo,
                                                ResourceStrings.GetKey(108334))
                                            : "");
                                    RowValues.Invoke(row,
                                        ResourceStrings.GetKey(108363),
                                        PropertyReader.Invoke(secondaryInfo,
                                            ResourceStrings.GetKey(108363)) != null
                                            ? PropertyReader.Invoke(secondaryInfo,
                                                ResourceStrings.GetKey(108363))
                                            : (object)Constants.GetResourceId(100784));
                                    // The row is handed over only after every column is filled. A
                                    // cancellation found at the check that follows therefore
                                    // leaves this row in place.
                                    ConfigLedger.Invoke(
                                        InstanceHolder08.Invoke(ResultTable), row);
                                    if (DispatchRoot.Call(ref CancelToken)) {
                                        try {
                                            CancelThrow.Call(
                                                ref CancelToken);
                                        } catch (OperationCanceledException) {
                                            return Constants.GetResourceId(100788);
                                        }
                                    }
                                }
                            }
                        }
                    } finally {
                        // Runs on every exit from the enumeration, including returns and
                        // exceptions, before the outer catch blocks see any error.
                        if (enumerator != null) {
                            Holder143.Invoke(enumerator);
                        }
                    }
                } catch (ManagementException managementError) {
                    // Only a ManagementException whose text matches the given string leads to a UI
                    // update. It is posted to the label's thread through the control, and any
                    // other management error is shown in a message box.
                    if (GraphSegment.Invoke(
                        BlockPool.Invoke(managementError),
                        ResourceStrings.GetKey(343246))) {
                        // The cached delegate may be null, so an Action for ShowLoading is created
                        // on first need and reused on later errors in this call.
                        if (showLoading == null) {
                            showLoading = new Action(ShowLoading);
                        }
                        Holder18.Invoke(
                            Owner.messageLabel,
                            showLoading);
                    } else {
                        MessageBoxer.Call(
                            StaticHolder123.Call(
                                ResourceStrings.GetKey(408409),
                                BlockPool.Invoke(managementError)));
                    }
                } catch (Exception error) {
                    // Errors that are not ManagementException are shown in a message box built
                    // from the same format resource as the management errors above.
                    MessageBoxer.Call(
                        StaticHolder123.Call(
                            ResourceStrings.GetKey(408409),
                            BlockPool.Invoke(error)));
                }
                // Reached after a full pass and after any caught exception. Only the four
                // cancellation checkpoints and the null-result check return a different value.
                return Constants.GetResourceId(100792);
            }
        }
    }
}

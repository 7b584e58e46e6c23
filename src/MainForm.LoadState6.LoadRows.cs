/*
 * Runs a WMI query and turns each returned ManagementObject into a row of a DataTable, and also
 * provides small helpers that write a message to the owning form's messageLabel. LoadState6
 * carries the query inputs (filter, namespace, WQL text, enumeration options, cancellation token
 * and target table) as public fields that must be set before LoadRows runs. LoadRows also keeps
 * RowNumber, Name, Description, Timestamp and StatusText as fields, so their values persist
 * between rows and between calls. Cancellation is checked after the query and before each row, and
 * is returned as a result code instead of being thrown.
 */
using System;
using System.Data;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class FormContext
        {
            /// <summary>
            /// Passes ReadyMessages.GetValue() to Holder1132.Apply for the label before setting the
            /// label's text, in the same order ActionContext.ShowStatus uses.
            /// </summary>
            private void ShowLoading()
            {
                Holder1132.Apply(Owner.messageLabel, ReadyMessages.GetValue());
                ControlTextSetter.SetText(Owner.messageLabel, ResourceStrings.GetKey(404864));
            }

            /// <summary>
            /// Holds the form context and a message so that ShowStatus can run later with no
            /// arguments; both fields must be assigned first, or the Context.Owner access throws
            /// NullReferenceException.
            /// </summary>
            private sealed class ActionContext
            {
                public MainForm.FormContext Context;

                public string Message;

                public ActionContext()
                {
                }

                /// <summary>
                /// Repeats ShowLoading's two steps, but uses the stored Message instead of a fixed
                /// resource string.
                /// </summary>
                public void ShowStatus()
                {
                    Holder1132.Apply(Context.Owner.messageLabel, ReadyMessages.GetValue());
                    ControlTextSetter.SetText(Context.Owner.messageLabel, Message);
                }
            }
        }

        private sealed partial class LoadState6
        {
            public string StatusText;

            public string Name;

            public string Description;

            public DateTime Timestamp;

            public string WqlQuery;

            public int RowCount;

            /// <summary>
            /// Incremented before each row is formatted, and never reset inside LoadRows, so a
            /// second call continues numbering from where the first call stopped.
            /// </summary>
            public int RowNumber;

            public string FilterText;

            public string NamespaceName;

            public DataTable Table;

            public DataGridView Grid;

            public CancellationToken CancelToken;

            public EnumerationOptions EnumOptions;

            public System.Threading.Tasks.Task<int> CountTask;

            public MainForm Owner;

            public LoadState6()
            {
            }

            /// <summary>
            /// Each exit returns a code from Constants.GetResourceId: one code for cancellation
            /// right after the query, one for a null result, one for cancellation during
            /// enumeration, and a final code for both completion and a caught exception.
            /// </summary>
            public int LoadRows()
            {
                ManagementObjectCollection results;
                ManagementObject item;
                DataRow row;
                uint value;

                try
                {
                    // The fourth argument is true only when resource id 101032 is non-zero.
                    results = LicenseManager.QueryWmi(FilterText, NamespaceName, WqlQuery, Constants.GetResourceId(101032) != 0, EnumOptions);

                    // The OperationCanceledException is caught right here, so a cancellation
                    // becomes a return code and never reaches the outer catch or its message box.
                    if (DispatchRoot.IsCancellationRequested(ref CancelToken))
                        try
                        {
                            CancelThrow.ThrowIfCancellationRequested(ref CancelToken);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(101036);
                        }

                    if (results == null)
                        return Constants.GetResourceId(101040);

                    // The enumerator is taken outside the inner try, so the finally block only has
                    // to dispose an enumerator that actually exists.
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.GetEnumerator(results);
                    try
                    {
                        while (EnumeratorCursor.MoveNext(enumerator))
                        {
                            item = ManagementObjectCast.CastToManagementObject(StaticHolder040.GetCurrent(enumerator));

                            // Checked before the row is built, so a cancelled run adds no partly
                            // filled row; returning from here still runs the finally block that
                            // disposes the enumerator.
                            if (DispatchRoot.IsCancellationRequested(ref CancelToken))
                                try
                                {
                                    CancelThrow.ThrowIfCancellationRequested(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(101044);
                                }

                            row = RowCreator.NewRow(Table);
                            // RowNumber is increased by the resource step before formatting, so
                            // the first row shows the starting value plus one step.
                            RowValues.SetValue(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Format(ResourceStrings.GetKey(2774), (object)(RowNumber = RowNumber + Constants.GetResourceId(101048))));
                            RowValues.SetValue(row, ResourceStrings.GetKey(33297), PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(50918)));
                            RowValues.SetValue(row, ResourceStrings.GetKey(97286), PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(405064)));
                            Name = BlockPool.ConvertToString(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(111861)));
                            RowValues.SetValue(row, ResourceStrings.GetKey(98719), Name);

                            // Description and Timestamp are assigned only when their property is
                            // non-null, so these fields can still hold the previous row's value
                            // while the current row's column stays unset.
                            if (PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(108195)) != null)
                            {
                                Description = BlockPool.ConvertToString(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(108195)));
                                RowValues.SetValue(row, ResourceStrings.GetKey(33243), Description);
                            }

                            if (PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(60946)) != null)
                            {
                                Timestamp = InstanceHolder1072.ToDateTime(BlockPool.ConvertToString(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(60946))));
                                RowValues.SetValue(row, ResourceStrings.GetKey(112556), (object)Timestamp);
                            }

                            // Cleared for each column so that a status text from the previous row
                            // or column cannot leak into an unmatched case.
                            StatusText = "";

                            // The raw value minus an offset picks one of five texts; for example,
                            // a raw value equal to the offset gives case 0. Any other result,
                            // including a negative one from casting a large uint to int, leaves
                            // the text empty.
                            if (PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112585)) != null)
                                switch ((int)SharedHolder116.ToUInt32(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112585))) - Constants.GetResourceId(101052))
                                {
                                    case 0:
                                        StatusText = ResourceStrings.GetKey(112092);
                                        break;
                                    case 1:
                                        StatusText = ResourceStrings.GetKey(112120);
                                        break;
                                    case 2:
                                        StatusText = ResourceStrings.GetKey(408491);
                                        break;
                                    case 3:
                                        StatusText = ResourceStrings.GetKey(2612);
                                        break;
                                    case 4:
                                        StatusText = ResourceStrings.GetKey(6804);
                                        break;
                                }

                            RowValues.SetValue(row, ResourceStrings.GetKey(112585), StatusText);
                            StatusText = "";

                            // Only offsets 0, 1, 3 and 5 have a text; 2, 4 and all other values
                            // store an empty string.
                            if (PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112606)) != null)
                                switch ((int)SharedHolder116.ToUInt32(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112606))) - Constants.GetResourceId(101056))
                                {
                                    case 0:
                                        StatusText = ResourceStrings.GetKey(122855);
                                        break;
                                    case 1:
                                        StatusText = ResourceStrings.GetKey(408510);
                                        break;
                                    case 3:
                                        StatusText = ResourceStrings.GetKey(6804);
                                        break;
                                    case 5:
                                        StatusText = ResourceStrings.GetKey(408537);
                                        break;
                                }

                            RowValues.SetValue(row, ResourceStrings.GetKey(112606), StatusText);
                            StatusText = "";

                            // The guards are tested top to bottom and the first one that holds
                            // wins, so the thresholds act as ranges only if they decrease down the
                            // list. A value below every threshold stores an empty string.
                            if (PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112637)) != null)
                                switch ((int)(value = SharedHolder116.ToUInt32(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112637)))))
                                {
                                    case var _ when value >= (uint)Constants.GetResourceId(101060):
                                        StatusText = ResourceStrings.GetKey(6804);
                                        break;
                                    case var _ when value >= (uint)Constants.GetResourceId(101064):
                                        StatusText = ResourceStrings.GetKey(2612);
                                        break;
                                    case var _ when value >= (uint)Constants.GetResourceId(101068):
                                        StatusText = ResourceStrings.GetKey(408491);
                                        break;
                                    case var _ when value >= (uint)Constants.GetResourceId(101072):
                                        StatusText = ResourceStrings.GetKey(112120);
                                        break;
                                    case var _ when value >= (uint)Constants.GetResourceId(101076):
                                        StatusText = ResourceStrings.GetKey(112092);
                                        break;
                                }

                            RowValues.SetValue(row, ResourceStrings.GetKey(112637), StatusText);

                            // A boolean property maps to one of two resource strings; when the
                            // property is null, the column is not written at all.
                            if (PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112670)) != null)
                                RowValues.SetValue(row, ResourceStrings.GetKey(112670), BooleanUnboxer.UnboxBoolean(PropertyReader.GetPropertyValue(item, ResourceStrings.GetKey(112670))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));

                            // The row is handed to ConfigLedger.Add with the table's rows only
                            // after every column is filled, so an exception partway through a row
                            // leaves that row out.
                            ConfigLedger.Add(InstanceHolder08.GetRows(Table), row);
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                            Holder143.Dispose(enumerator);
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxer.Show(StaticHolder123.Concat(ResourceStrings.GetKey(408574), BlockPool.ConvertToString(ex)));
                }
                return Constants.GetResourceId(101080);
            }
        }
    }
}

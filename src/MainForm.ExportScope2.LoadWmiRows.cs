/*
 * Fills a DataTable with one row per WMI object and updates a hint label, checking for
 * cancellation before the walk and before each row. LoadWmiRows runs the query and stores the
 * collection's item count in ItemCount. It then walks the collection, numbering each row through
 * ProcessedRows and copying eleven named properties into matching columns. Its return value
 * separates four outcomes: cancellation before the walk, cancellation during it, a null result,
 * and one final value shared by normal completion and caught errors. PageRenderer writes to the
 * owner form's hintLabel.
 */
using System;
using System.Data;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadState4
        {
            private sealed class PageRenderer
            {
                /// <summary>
                /// Render reaches the form through Owner, so this must be set before Render is
                /// called.
                /// </summary>
                public MainForm.LoadState4 Scope6;
                public string PageName;

                public PageRenderer()
                {
                }

                public void Render()
                {
                    // The ReadyMessages output goes to the label first and the PageName call runs
                    // second, so whatever that call writes is applied last.
                    Holder1132.Invoke(Scope6.Owner.hintLabel, ReadyMessages.Call());
                    ControlTextSetter.Invoke(Scope6.Owner.hintLabel, PageName);
                }
            }
        }

        private sealed partial class ExportScope2
        {
            /// <summary>
            /// Filled from the collection before enumeration starts, so it is known while
            /// ProcessedRows is still counting.
            /// </summary>
            public int ItemCount;
            /// <summary>
            /// Never reset here, so a second call continues numbering from the previous total.
            /// </summary>
            public int ProcessedRows;
            public DataTable PageTable;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;

            public ExportScope2()
            {
            }

            public int LoadWmiRows()
            {
                try
                {
                    // The final flag is true only when that resource id is non-zero.
                    ManagementObjectCollection collection = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(419812), ResourceStrings.GetKey(420888), Constants.GetResourceId(107328) != 0);
                    // When this check is true, the OperationCanceledException from the throw call
                    // is caught here and becomes its own return value instead of reaching the
                    // general catch below.
                    if (DispatchRoot.Call(ref CancelToken))
                    {
                        try
                        {
                            CancelThrow.Call(ref CancelToken);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(107332);
                        }
                    }
                    // A null collection ends the load before ItemCount is touched.
                    if (collection == null)
                        return Constants.GetResourceId(107336);
                    ItemCount = YieldPolicy.Invoke(collection);
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(collection);
                    try
                    {
                        while (EnumeratorCursor.Invoke(enumerator))
                        {
                            ManagementObject instance = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));
                            // Checked before each row is built, so rows already handed on stay in
                            // place when a cancel lands mid-walk.
                            if (DispatchRoot.Call(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Call(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(107340);
                                }
                            }
                            DataRow row = RowCreator.Invoke(PageTable);
                            // ProcessedRows is advanced before formatting, so with a step of 1 the
                            // rows read 1, 2, 3 rather than starting at 0.
                            RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(ProcessedRows = ProcessedRows + Constants.GetResourceId(107344))));
                            // Here and in the lines below, one key serves as both column name and
                            // WMI property name.
                            RowValues.Invoke(row, ResourceStrings.GetKey(143404), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143404)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143445), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143445)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143488), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143488)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143539), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143539)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(11049), PropertyReader.Invoke(instance, ResourceStrings.GetKey(11049)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143580), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143580)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143613), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143613)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143620), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143620)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143657), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143657)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143696), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143696)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(143743), PropertyReader.Invoke(instance, ResourceStrings.GetKey(143743)));
                            // The row is passed on only after all its columns are filled.
                            ConfigLedger.Invoke(InstanceHolder08.Invoke(PageTable), row);
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the loop, including the early cancellation
                        // return.
                        if (enumerator != null)
                        {
                            Holder143.Invoke(enumerator);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including one from the query itself, is shown to the user and
                    // then falls through to the same return value as a normal finish.
                    MessageBoxer.Call(ExceptionMessageReader.Invoke(e));
                }
                return Constants.GetResourceId(107348);
            }
        }
    }
}

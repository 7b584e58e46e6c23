/*
 * Turns the result of a WMI query into rows of a DataTable and updates a hint label on the host
 * form. LoadRows runs the query, checks the cancellation token, then walks the returned management
 * objects. For each object it fills a new row with a fixed set of properties and adds it to
 * ResultTable. Cancellation found by the checks becomes a return code, and any other exception is
 * shown through MessageBoxer. ExportScope.ActionContext.Export writes two texts in turn to the
 * hintLabel of Scope2's HostForm.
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
        private sealed partial class ExportScope
        {
            /// <summary>
            /// Scope2 and FileName must both be set before Export runs, because Export dereferences
            /// Scope2.HostForm.
            /// </summary>
            private sealed class ActionContext
            {
                public MainForm.ExportScope Scope2;

                public string FileName;

                public ActionContext()
                {
                }

                public void Export()
                {
                    // Both calls target the same label, and the FileName call always comes second.
                    Holder1132.Invoke(Scope2.HostForm.hintLabel, ReadyMessages.Call());
                    ControlTextSetter.Invoke(Scope2.HostForm.hintLabel, FileName);
                }
            }
        }

        private sealed partial class LoadContext13
        {
            /// <summary>
            /// Set from the whole collection before enumeration starts, so it is known before any
            /// row is added.
            /// </summary>
            public int RowCount;

            /// <summary>
            /// Not reset inside LoadRows, so numbering carries on across calls made on the same
            /// instance.
            /// </summary>
            public int RowNumber;

            public string PropertyText;

            public DataTable ResultTable;

            public DataGridView Grid;

            public CancellationToken CancelToken;

            public Task<int> LoadTask;

            public MainForm Owner;

            public LoadContext13()
            {
            }

            public int LoadRows()
            {
                ManagementObjectCollection devices;
                try
                {
                    // The last argument is true when resource id 106912 is non-zero.
                    devices = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(419812), ResourceStrings.GetKey(420411), Constants.GetResourceId(106912) != 0);
                    // When DispatchRoot reports on the token, CancelThrow is called and its
                    // OperationCanceledException is turned into a return code instead of
                    // propagating.
                    if (DispatchRoot.Call(ref CancelToken))
                    {
                        try
                        {
                            CancelThrow.Call(ref CancelToken);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(106916);
                        }
                    }
                    // A null collection returns its own code before RowCount is touched.
                    if (devices == null)
                    {
                        return Constants.GetResourceId(106920);
                    }
                    RowCount = YieldPolicy.Invoke(devices);
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(devices);
                    try
                    {
                        while (EnumeratorCursor.Invoke(enumerator))
                        {
                            ManagementObject device = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));
                            // Checked once per object, so rows added before cancellation stay in
                            // ResultTable.
                            if (DispatchRoot.Call(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Call(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(106924);
                                }
                            }
                            DataRow row = RowCreator.Invoke(ResultTable);
                            // RowNumber is increased before it is passed on; with RowNumber at 4
                            // and a step of 1, this row gets 5.
                            RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), RowNumber += Constants.GetResourceId(106928)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142638), PropertyReader.Invoke(device, ResourceStrings.GetKey(142638)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(10902), PropertyReader.Invoke(device, ResourceStrings.GetKey(10902)));
                            // Reset for each device, so a null property gives an empty string
                            // rather than the previous device's text.
                            PropertyText = "";
                            // The property is read once for the null test and again for the
                            // conversion by BlockPool.
                            if (PropertyReader.Invoke(device, ResourceStrings.GetKey(97269)) != null)
                            {
                                PropertyText = BlockPool.Invoke(PropertyReader.Invoke(device, ResourceStrings.GetKey(97269)));
                            }
                            RowValues.Invoke(row, ResourceStrings.GetKey(97269), PropertyText);
                            RowValues.Invoke(row, ResourceStrings.GetKey(142653), PropertyReader.Invoke(device, ResourceStrings.GetKey(142653)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142672), PropertyReader.Invoke(device, ResourceStrings.GetKey(142672)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142699), PropertyReader.Invoke(device, ResourceStrings.GetKey(142699)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(60893), PropertyReader.Invoke(device, ResourceStrings.GetKey(60893)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142710), PropertyReader.Invoke(device, ResourceStrings.GetKey(142710)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142741), PropertyReader.Invoke(device, ResourceStrings.GetKey(142741)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142764), PropertyReader.Invoke(device, ResourceStrings.GetKey(142764)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(142799), PropertyReader.Invoke(device, ResourceStrings.GetKey(142799)));
                            // The row is added only after all of its columns are filled.
                            ConfigLedger.Invoke(InstanceHolder08.Invoke(ResultTable), row);
                        }
                    }
                    finally
                    {
                        // The finally also runs on the cancellation return inside the loop, so the
                        // enumerator reaches Holder143 on every exit from the inner try.
                        if (enumerator != null)
                        {
                            Holder143.Invoke(enumerator);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the query or the loop are shown here and not rethrown. The
                    // method then reaches the same final return as a completed run.
                    MessageBoxer.Call(ExceptionMessageReader.Invoke(ex));
                }
                return Constants.GetResourceId(106932);
            }
        }
    }
}

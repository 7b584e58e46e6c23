/*
 * Loads the results of a WMI query into a DataTable, one row per returned object. LoadData queries
 * with the stored scope, class name and condition, stores the collection's count in ItemCount,
 * then walks the collection and fills a new row from several object properties. Cancellation is
 * checked before the walk and before each object, and each of these exits returns its own code.
 * Any other exception is shown in a message box, and the method then returns its normal final
 * code. RowCounter is never reset here, so it keeps counting across calls on the same instance.
 */
using System;

using System.Collections.Generic;


using System.IO;

using System.Linq;


using System.Threading.Tasks;

using System.Windows.Forms;


using System.ServiceProcess;

using System.Security.Principal;

using System.Management;

using System.Management.Automation;


using System.Data;


using System.DirectoryServices;

using System.DirectoryServices.AccountManagement;



using System.Threading;

using System.Runtime.CompilerServices;

using Microsoft.CSharp;

using Microsoft.VisualBasic;

using Microsoft.VisualBasic.CompilerServices;



namespace App
{
	public sealed partial class MainForm : Form
	{
        private sealed partial class GridLoadState2
        {
            public int ItemCount;
            /// <summary>
            /// Raised by a constant step before each row is built, and the new value goes into that
            /// row, so numbering continues from any earlier load.
            /// </summary>
            public int RowCounter;
            /// <summary>
            /// Holds the trimmed name from the most recently processed object, and is overwritten
            /// on each pass.
            /// </summary>
            public string PropertyValue;
            public string WmiScope;
            public string WmiClassName;
            public string WmiCondition;
            public DataTable ResultTable;
            public DataGridView ResultGrid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;

            public int LoadData()
            {
                ManagementObjectCollection results;
                ManagementObject item;
                DataRow row;

                try
                {
                    results = LicenseManager.QueryWmi(this.WmiScope, this.WmiClassName, this.WmiCondition, Constants.GetResourceId(105316) != 0);

                    // A cancel request is turned into a return code inside this block, so it never
                    // reaches the outer catch and no message box is shown.
                    if (DispatchRoot.Run(ref this.CancelToken))
                    {
                        try
                        {
                            CancelThrow.Run(ref this.CancelToken);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(105320);
                        }
                    }

                    // A null result returns before ItemCount is set, so ItemCount keeps whatever
                    // value it had before.
                    if (results == null)
                    {
                        return Constants.GetResourceId(105324);
                    }

                    // The count is taken before enumeration, so it reflects the whole result even
                    // if the loop stops early.
                    this.ItemCount = YieldPolicy.Invoke(results);

                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(results);
                    // The finally block releases the enumerator on every exit from the loop,
                    // including the early cancellation return.
                    try
                    {
                        while (EnumeratorCursor.Invoke(enumerator))
                        {
                            item = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));

                            // When a cancel arrives partway through, rows already added stay in
                            // ResultTable.
                            if (DispatchRoot.Run(ref this.CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Run(ref this.CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(105328);
                                }
                            }

                            row = RowCreator.Invoke(this.ResultTable);
                            // The counter is incremented inside the argument list, so the row
                            // receives the value after the increment.
                            RowValues.Invoke(row, ResourceStrings.GetKey(0x1A57), ExplorerSlot114.Run(ResourceStrings.GetKey(0xAD6), (object)(this.RowCounter = this.RowCounter + Constants.GetResourceId(105332))));
                            GridLoadState2 state = this;
                            // The raw property is turned into a string, split twice with the last
                            // piece kept each time, and then trimmed. If a split yields an empty
                            // sequence, Last throws InvalidOperationException, and the outer catch
                            // ends the whole load.
                            string rawName = BlockPool.Invoke(PropertyReader.Invoke(item, ResourceStrings.GetKey(134035)));
                            string namePart;
                            string lastPart;
                            {
                                char[] firstSeparators = Converter2.Create(Constants.GetResourceId(105336));
                                firstSeparators[Constants.GetResourceId(105340)] = (char)Constants.GetResourceId(105344);
                                // Only the final segment after the first split is passed on to the
                                // second split.
                                namePart = ((IEnumerable<string>)SingletonHolder60.Invoke(rawName, firstSeparators)).Last<string>();
                                {
                                    char[] secondSeparators = Converter2.Create(Constants.GetResourceId(105348));
                                    secondSeparators[Constants.GetResourceId(105352)] = (char)Constants.GetResourceId(105356);
                                    lastPart = ((IEnumerable<string>)SingletonHolder60.Invoke(namePart, secondSeparators)).Last<string>();
                                    {
                                        char[] trimChars = Converter2.Create(Constants.GetResourceId(105360));
                                        trimChars[Constants.GetResourceId(105364)] = (char)Constants.GetResourceId(105368);
                                        state.PropertyValue = Holder050.Invoke(lastPart, trimChars);
                                        RowValues.Invoke(row, ResourceStrings.GetKey(134035), PropertyValue);
                                        // The remaining columns copy object properties directly,
                                        // and each uses the same key for the column and the
                                        // property.
                                        RowValues.Invoke(row, ResourceStrings.GetKey(134707), PropertyReader.Invoke(item, ResourceStrings.GetKey(134707)));
                                        RowValues.Invoke(row, ResourceStrings.GetKey(134730), PropertyReader.Invoke(item, ResourceStrings.GetKey(134730)));
                                        RowValues.Invoke(row, ResourceStrings.GetKey(134749), PropertyReader.Invoke(item, ResourceStrings.GetKey(134749)));
                                        RowValues.Invoke(row, ResourceStrings.GetKey(134770), PropertyReader.Invoke(item, ResourceStrings.GetKey(134770)));
                                        RowValues.Invoke(row, ResourceStrings.GetKey(108161), PropertyReader.Invoke(item, ResourceStrings.GetKey(108161)));
                                        RowValues.Invoke(row, ResourceStrings.GetKey(134781), PropertyReader.Invoke(item, ResourceStrings.GetKey(134781)));
                                        // The row is added only after every column is set, so a
                                        // failed property read leaves that row out of the table.
                                        ConfigLedger.Invoke(InstanceHolder08.Invoke(this.ResultTable), row);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            Holder143.Invoke(enumerator);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is combined with a resource text and shown to the
                    // user, and control then falls through to the normal return.
                    MessageBoxer.Run(StaticHolder123.Run(ResourceStrings.GetKey(417224), ExceptionMessageReader.Invoke(ex)));
                }

                // The same code is returned after a full load and after a caught error, so callers
                // cannot tell these two cases apart by this value.
                return Constants.GetResourceId(105372);
            }
        }
	}
}

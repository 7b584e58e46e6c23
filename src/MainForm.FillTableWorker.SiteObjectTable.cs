/*
 * Runs one WMI query and turns each returned management object into a row of ResultTable, in
 * enumeration order. FillTable passes the scope, query language, query text and enumeration
 * options to LicenseManager.QueryWmi. It then copies selected properties into columns, turning
 * DMTF date strings into DateTime text and numeric codes into display strings. RowCount and
 * CellText are instance fields: the row number carries over between calls on the same worker,
 * while CellText is scratch space reset before each coded column. The integer result is a status
 * code, with separate codes for cancellation before enumeration, cancellation during it, a null
 * query result, and every other outcome, including caught errors.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class FillTableWorker
        {
            public int StartIndex;
            /// <summary>
            /// Running row number. FillTable adds the configured step to it before writing each row
            /// and never resets it, so a second call on the same worker continues numbering where
            /// the first stopped.
            /// </summary>
            public int RowCount;
            /// <summary>
            /// Scratch text for the coded columns. It holds only the value of the column currently
            /// being filled, which is why it is cleared before each mapping.
            /// </summary>
            public string CellText;
            public string WmiScope;
            public string QueryLanguage;
            public string QueryText;
            public DataTable ResultTable;
            public DataGridView ResultGrid;
            /// <summary>
            /// Checked once after the query returns and again before each object, so a request ends
            /// the method with a status code.
            /// </summary>
            public CancellationToken CancelToken;
            public EnumerationOptions EnumOptions;
            public Task<int> LoadTask;
            public MainForm Owner;

            public int FillTable()
            {
                try
                {
                    // The fourth argument is a boolean formed by comparing a resource id with
                    // zero. The query result is null-checked only after the cancellation test
                    // below.
                    var managementObjects = LicenseManager.QueryWmi(WmiScope, QueryLanguage, QueryText, Constants.GetResourceId(100460) != 0, EnumOptions);
                    // Cancellation is tested before the null check, so a cancelled run reports the
                    // cancellation code even when the query returned nothing. The throw is caught
                    // at once, so no OperationCanceledException leaves this method.
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(100464);
                        }
                    }

                    if (managementObjects == null)
                    {
                        return Constants.GetResourceId(100468);
                    }

                    foreach (ManagementObject managementObject in managementObjects)
                    {
                        // Rows added before this check stay in ResultTable when cancellation ends
                        // the loop part-way.
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(100472);
                            }
                        }

                        var row = ResultTable.NewRow();
                        // The assignment inside the call advances RowCount first, and the new
                        // value is what gets formatted. If RowCount is 5 and the step is 1, this
                        // row shows 6 and the field keeps 6.
                        row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), RowCount = RowCount + Constants.GetResourceId(100476));
                        // Unlike the next five lines, the column key and the property key differ
                        // here.
                        row[ResourceStrings.GetKey(33243)] = managementObject[ResourceStrings.GetKey(408097)];
                        row[ResourceStrings.GetKey(98675)] = managementObject[ResourceStrings.GetKey(98675)];
                        row[ResourceStrings.GetKey(98694)] = managementObject[ResourceStrings.GetKey(98694)];
                        row[ResourceStrings.GetKey(111861)] = managementObject[ResourceStrings.GetKey(111861)];
                        row[ResourceStrings.GetKey(98740)] = managementObject[ResourceStrings.GetKey(98740)];
                        row[ResourceStrings.GetKey(111890)] = managementObject[ResourceStrings.GetKey(111890)];
                        // Date properties are converted only when present. A missing value leaves
                        // the column unset, so it holds its default rather than an empty string.
                        if (managementObject[ResourceStrings.GetKey(112556)] != null)
                        {
                            // ToDateTime parses the DMTF string, and ToString then formats the
                            // DateTime with the current culture, so the text varies with the
                            // machine's locale. The value is written to a column whose key differs
                            // from the property read.
                            var dt = ManagementDateTimeConverter.ToDateTime(managementObject[ResourceStrings.GetKey(112556)].ToString());
                            row[ResourceStrings.GetKey(111915)] = dt.ToString();
                        }

                        CellText = "";
                        if (managementObject[ResourceStrings.GetKey(111936)] != null)
                        {
                            // This is an unboxing cast, so the property must hold a boxed uint.
                            // Any other type throws InvalidCastException, which the general catch
                            // below reports.
                            var mediaType = (uint)managementObject[ResourceStrings.GetKey(111936)];
                            // Subtracting the offset maps the expected codes onto cases 0 to 10.
                            // If the code equals the offset, case 0 is chosen. A value outside
                            // that range leaves CellText empty, and the column gets an empty
                            // string.
                            switch ((int)mediaType - Constants.GetResourceId(100480))
                            {
                                case 0:
                                    CellText = ResourceStrings.GetKey(98586);
                                    break;
                                case 1:
                                    CellText = ResourceStrings.GetKey(42490);
                                    break;
                                case 2:
                                    CellText = ResourceStrings.GetKey(406762);
                                    break;
                                case 3:
                                    CellText = ResourceStrings.GetKey(106092);
                                    break;
                                case 4:
                                    CellText = ResourceStrings.GetKey(406789);
                                    break;
                                case 5:
                                    CellText = ResourceStrings.GetKey(406818);
                                    break;
                                case 6:
                                    CellText = ResourceStrings.GetKey(406835);
                                    break;
                                case 7:
                                    CellText = ResourceStrings.GetKey(406860);
                                    break;
                                case 8:
                                    CellText = ResourceStrings.GetKey(406899);
                                    break;
                                case 9:
                                    CellText = ResourceStrings.GetKey(406944);
                                    break;
                                case 10:
                                    CellText = ResourceStrings.GetKey(406991);
                                    break;
                            }
                        }

                        row[ResourceStrings.GetKey(111936)] = CellText;
                        CellText = "";
                        // Convert.ToUInt32 turns a null property into 0, so a missing value still
                        // reaches the switch and, unless 0 minus the offset matches a case, yields
                        // an empty string.
                        var firstState = Convert.ToUInt32(managementObject[ResourceStrings.GetKey(111959)]);
                        switch ((int)firstState - Constants.GetResourceId(100484))
                        {
                            case 0:
                                CellText = ResourceStrings.GetKey(408122);
                                break;
                            case 1:
                                CellText = ResourceStrings.GetKey(408141);
                                break;
                        }

                        row[ResourceStrings.GetKey(111959)] = CellText;
                        CellText = "";
                        // Same pattern as the previous column, with its own offset and two
                        // recognised cases.
                        var secondState = Convert.ToUInt32(managementObject[ResourceStrings.GetKey(111982)]);
                        switch ((int)secondState - Constants.GetResourceId(100488))
                        {
                            case 0:
                                CellText = ResourceStrings.GetKey(379290);
                                break;
                            case 1:
                                CellText = ResourceStrings.GetKey(408158);
                                break;
                        }

                        row[ResourceStrings.GetKey(111982)] = CellText;
                        if (managementObject[ResourceStrings.GetKey(112017)] != null)
                        {
                            var dt = ManagementDateTimeConverter.ToDateTime(managementObject[ResourceStrings.GetKey(112017)].ToString());
                            row[ResourceStrings.GetKey(112017)] = dt.ToString();
                        }

                        if (managementObject[ResourceStrings.GetKey(112042)] != null)
                        {
                            var dt = ManagementDateTimeConverter.ToDateTime(managementObject[ResourceStrings.GetKey(112042)].ToString());
                            row[ResourceStrings.GetKey(112042)] = dt.ToString();
                        }

                        // These six columns copy properties stored under different keys without
                        // any conversion.
                        row[ResourceStrings.GetKey(112075)] = managementObject[ResourceStrings.GetKey(407367)];
                        row[ResourceStrings.GetKey(112092)] = managementObject[ResourceStrings.GetKey(407396)];
                        row[ResourceStrings.GetKey(112107)] = managementObject[ResourceStrings.GetKey(407456)];
                        row[ResourceStrings.GetKey(112120)] = managementObject[ResourceStrings.GetKey(407423)];
                        row[ResourceStrings.GetKey(36927)] = managementObject[ResourceStrings.GetKey(407481)];
                        row[ResourceStrings.GetKey(2612)] = managementObject[ResourceStrings.GetKey(407504)];
                        if (managementObject[ResourceStrings.GetKey(112141)] != null)
                        {
                            var dt = ManagementDateTimeConverter.ToDateTime(managementObject[ResourceStrings.GetKey(112141)].ToString());
                            row[ResourceStrings.GetKey(112141)] = dt.ToString();
                        }

                        // The row is added only after every column is set. An exception part-way
                        // through an object drops that row, but rows added earlier stay.
                        ResultTable.Rows.Add(row);
                    }
                }
                catch (ManagementException exc)
                {
                    // Only a management error whose text contains the given key updates the status
                    // label; any other ManagementException is shown in a message box and the
                    // method still returns the normal completion code.
                    if (exc.ToString().Contains(ResourceStrings.GetKey(343246)))
                    {
                        // BeginInvoke queues ApplyStatus on the thread that owns the label and
                        // returns without waiting for it to run.
                        Owner.messageLabel.BeginInvoke(new Action(ApplyStatus));
                    }
                    else
                    {
                        MessageBox.Show(string.Concat(ResourceStrings.GetKey(408177), exc.ToString()));
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(string.Concat(ResourceStrings.GetKey(408177), exc.ToString()));
                }

                // Reached after normal completion and after either catch block. Only cancellation
                // and a null query result return other codes, and they return earlier.
                return Constants.GetResourceId(100492);
            }
        }
    }
}

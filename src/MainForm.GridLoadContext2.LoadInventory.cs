/*
 * Fills ResultTable from a WMI query made through LicenseManager.QueryWmi, adding one DataRow per
 * returned object. Each row gets a formatted running number, five properties copied as-is, and one
 * text column for each name in PropertyNames. ushort arrays are joined through a converter, and
 * scalar values are looked up in MainForm.localizedStrings. RowCount is set before enumeration
 * starts, and cancellation is checked once per object.
 */
using System;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridLoadContext2
        {
            /// <summary>
            /// Set from the query result's Count before any row is added, so it holds the expected
            /// total while rows are still being appended.
            /// </summary>
            public int RowCount;

            /// <summary>
            /// Advanced once per row before it is formatted into the first column; nothing here
            /// resets it, so numbering continues across calls.
            /// </summary>
            public int RowNumber;

            public DataTable ResultTable;

            public DataGridView Grid;

            public CancellationToken CancelToken;

            /// <summary>
            /// Each entry names both a WMI property to read and the ResultTable column that
            /// receives its text.
            /// </summary>
            public string[] PropertyNames;

            public Task<int> LoadTask;

            public MainForm Owner;

            public int LoadInventory()
            {
                try
                {
                    ManagementObjectCollection managementObjectCollection = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(870), ResourceStrings.GetKey(385078));
                    this.RowCount = managementObjectCollection.Count;
                    using (ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementObjectCollection.GetEnumerator())
                    {
                        while (managementObjectEnumerator.MoveNext())
                        {
                            ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
                            // Checked before each row is built, so rows already added stay in the
                            // table; the throw is caught at once and turned into an early return
                            // code.
                            if (this.CancelToken.IsCancellationRequested)
                            {
                                try
                                {
                                    this.CancelToken.ThrowIfCancellationRequested();
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(93384);
                                }
                            }
                            DataRow dataRow = this.ResultTable.NewRow();
                            // The compound assignment updates the field first, and the new value
                            // is what gets formatted.
                            dataRow[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (object)(this.RowNumber += Constants.GetResourceId(93388)));
                            dataRow[ResourceStrings.GetKey(51852)] = managementObject[ResourceStrings.GetKey(51852)];
                            dataRow[ResourceStrings.GetKey(51873)] = managementObject[ResourceStrings.GetKey(51873)];
                            dataRow[ResourceStrings.GetKey(51888)] = managementObject[ResourceStrings.GetKey(51888)];
                            dataRow[ResourceStrings.GetKey(9518)] = managementObject[ResourceStrings.GetKey(9518)];
                            dataRow[ResourceStrings.GetKey(51991)] = managementObject[ResourceStrings.GetKey(51991)];
                            for (int i = Constants.GetResourceId(93392); i < Enumerable.Count<string>(this.PropertyNames); i += Constants.GetResourceId(93396))
                            {
                                // Re-read from the shared holder for every property; when the
                                // holder is null, the fallback is a selector bound to this
                                // property's name.
                                Func<ushort, string> converter = ShortToStringConverterHolder.Converter;
                                MainForm.GridLoadContext2.ColumnValueSelector selector = new MainForm.GridLoadContext2.ColumnValueSelector();
                                selector.Context = this;
                                selector.Prefix = this.PropertyNames[i];
                                string text = "";
                                try
                                {
                                    if (managementObject.Properties[selector.Prefix].Value != null)
                                    {
                                        if (managementObject.Properties[selector.Prefix].Value.GetType().IsArray)
                                        {
                                            // The cast assumes a ushort array; any other array
                                            // type throws and is swallowed below, leaving the
                                            // column text empty.
                                            ushort[] values = (ushort[])managementObject.Properties[selector.Prefix].Value;
                                            if (converter == null)
                                            {
                                                converter = new Func<ushort, string>(selector.Select);
                                            }
                                            text = string.Join(
                                                ResourceStrings.GetKey(71457),
                                                Enumerable.Select<ushort, string>(values,
                                                    converter));
                                        }
                                        else
                                        {
                                            // The value is converted to an int and used as an
                                            // index into the table stored under this property
                                            // name; a missing name or index throws and leaves the
                                            // text empty.
                                            text = MainForm.localizedStrings[selector.Prefix][Convert.ToInt32(managementObject.Properties[selector.Prefix].Value)].ToString();
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                // The column is always written, with an empty string when the
                                // value is null or its conversion failed.
                                dataRow[selector.Prefix] = text;
                            }
                            this.ResultTable.Rows.Add(dataRow);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // A failed query or enumeration shows the message, then falls through to the
                    // normal return, keeping the rows added so far.
                    MessageBox.Show(exception.Message);
                }
                return Constants.GetResourceId(93400);
            }
        }
    }
}

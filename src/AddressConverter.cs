/*
 * Runs a Windows DNS query for one host name and turns each returned record into a row of the
 * caller's DataTable, which is then shown in the grid. The native call hands back a linked list of
 * records. Each node is copied into a managed DnsRecord and its record.Family value picks which
 * view of the Endpoint data to read. The status label is cleared on success or given the system
 * error text on failure. The native list is freed in a finally block once it has been allocated.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        public sealed partial class AddressConverter
        {
            public static void QueryDnsRecords(string hostName, DataTable table, DataGridView grid, Label statusLabel)
            {
                // DnsQueryW and DnsRecordListFree are Win32 calls, so any other platform is
                // rejected before the grid or table is touched.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    throw new PlatformNotSupportedException();
                }

                // The grid is unbound while rows are added and only rebound at the end of a
                // successful walk. On the early error return it stays unbound, even though the
                // table still holds any earlier rows.
                grid.DataSource = null;

                // The row counter starts at this constant and grows by another constant per
                // record. It is never reset, so numbering is only per call. The table itself is
                // not cleared, so rows from earlier calls remain.
                int rowNumber = Constants.GetResourceId(81532);
                IPAddress[] addresses = null;

                IntPtr firstRecord = IntPtr.Zero;
                try
                {
                    // A nonzero result is a Win32 error code. On success, firstRecord receives the
                    // head of a record list allocated on the native side, which the finally block
                    // must release.
                    int result = DnsQueryW(ref hostName, (DnsRecordType)Constants.GetResourceId(81536), (DnsQueryOptions)Constants.GetResourceId(81540), Constants.GetResourceId(81544), ref firstRecord, Constants.GetResourceId(81548));
                    Win32Exception error;
                    if (result != 0)
                    {
                        Holder1132.Apply(statusLabel, ReadyMessages.Invoke());
                        // Building a Win32Exception from the code is only a way to get the
                        // system's message text for it. Nothing is thrown.
                        error = new Win32Exception(result);
                        statusLabel.Text = ResourceStrings.GetKey(2774) + error.Message;
                        return;
                    }
                    statusLabel.Text = "";

                    // Each record's Handle is the link to the next node, and the walk stops at a
                    // zero pointer. An empty list adds no rows but still rebinds the grid.
                    IntPtr current = firstRecord;
                    while (!current.Equals(IntPtr.Zero))
                    {
                        // Every row starts with the queried host, an empty detail column and the
                        // running number. The branches below fill the name, type, address and
                        // detail columns.
                        DataRow row = table.NewRow();
                        row[ResourceStrings.GetKey(42913)] = hostName;
                        row[ResourceStrings.GetKey(161468)] = "";
                        // PtrToStructure copies the native node into a managed struct, so the
                        // fields read below stay valid only as long as the list is not freed.
                        DnsRecord record = (DnsRecord)Marshal.PtrToStructure(current, typeof(DnsRecord));
                        rowNumber = rowNumber + Constants.GetResourceId(81552);
                        row[ResourceStrings.GetKey(6583)] = rowNumber;

                        // record.Family is classified in two steps. Values up to a limit are
                        // inLowRange, and within that range an offset of 0 to 5 from a base makes
                        // inFirstBlock. Any other low value counts as inSecondBlock, measured from
                        // a second base. For example, with base B, a Family of B+4 gives
                        // firstOffset 4. Offsets 2 and 3 are in the first block but match no
                        // branch, so they reach the final else.
                        int recordType = record.Family;
                        bool inLowRange = recordType <= Constants.GetResourceId(81556);
                        int firstOffset = recordType - Constants.GetResourceId(81560);
                        int secondOffset = recordType - Constants.GetResourceId(81564);
                        bool inFirstBlock = inLowRange && firstOffset >= 0 && firstOffset <= 5;
                        bool inSecondBlock = inLowRange && !inFirstBlock;
                        string name;

                        // For this type the record itself carries the address as a 32-bit value,
                        // so the queried host is the name and no extra lookup is made.
                        if (inFirstBlock && firstOffset == 0)
                        {
                            row[ResourceStrings.GetKey(9452)] = hostName;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(57697);
                            row[ResourceStrings.GetKey(161261)] = FromUInt32(record.Endpoint.DwordView.Value);
                        }
                        else if (inFirstBlock && firstOffset == 1)
                        {
                            name = SingletonHolder121.Invoke(record.Endpoint.DataBlockView3.Value);
                            // A failed lookup here is swallowed, so the row keeps its name and
                            // type with an empty address, as in the other branches that resolve a
                            // name.
                            try
                            {
                                addresses = Dns.GetHostAddresses(name);
                                row[ResourceStrings.GetKey(161261)] = addresses[Constants.GetResourceId(81580)].ToString();
                            }
                            catch
                            {
                            }
                            row[ResourceStrings.GetKey(9452)] = name;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(211322);
                        }
                        else if (inFirstBlock && firstOffset == 4)
                        {
                            name = SingletonHolder121.Invoke(record.Endpoint.DataBlockView5.Value);
                            // The address column is filled from the result of this lookup.
                            try
                            {
                                addresses = Dns.GetHostAddresses(name);
                                row[ResourceStrings.GetKey(161261)] = addresses[Constants.GetResourceId(81580)].ToString();
                            }
                            catch
                            {
                            }
                            row[ResourceStrings.GetKey(9452)] = name;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(358076);
                        }
                        else if (inFirstBlock && firstOffset == 5)
                        {
                            // This type yields two names from two pointers plus five numeric
                            // words. Only the first name is resolved to an address.
                            name = SingletonHolder121.Invoke(record.Endpoint.PointerRecordView1.Pointer0);
                            try
                            {
                                addresses = Dns.GetHostAddresses(name);
                                row[ResourceStrings.GetKey(161261)] = addresses[Constants.GetResourceId(81616)].ToString();
                            }
                            catch
                            {
                            }
                            row[ResourceStrings.GetKey(9452)] = name;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(358087);

                            string administrator = SingletonHolder121.Invoke(record.Endpoint.PointerRecordView1.Pointer1);
                            string word4 = record.Endpoint.PointerRecordView1.Word4.ToString();
                            string word3 = record.Endpoint.PointerRecordView1.Word3.ToString();
                            string word1 = record.Endpoint.PointerRecordView1.Word1.ToString();
                            string word2 = record.Endpoint.PointerRecordView1.Word2.ToString();
                            string word0 = record.Endpoint.PointerRecordView1.Word0.ToString();
                            // The array is filled in a fixed order, with the second name first and
                            // then the words in the order 4, 3, 1, 2, 0. That order is what the
                            // format string at 124 sees as its placeholders.
                            object[] values = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(81620));
                            values[Constants.GetResourceId(81624)] = administrator;
                            values[Constants.GetResourceId(81628)] = word4;
                            values[Constants.GetResourceId(81632)] = word3;
                            values[Constants.GetResourceId(81636)] = word1;
                            values[Constants.GetResourceId(81640)] = word2;
                            values[Constants.GetResourceId(81644)] = word0;
                            row[ResourceStrings.GetKey(161468)] = string.Format(ResourceStrings.GetKey(358094), values);
                        }
                        else if (inSecondBlock && secondOffset == 0)
                        {
                            // The name comes from a pointer and is resolved like the other name
                            // branches. The detail column also gets a prefix followed by the
                            // record's Width.
                            name = SingletonHolder121.Invoke(record.Endpoint.SizedPointerView1.Pointer);
                            try
                            {
                                addresses = Dns.GetHostAddresses(name);
                                row[ResourceStrings.GetKey(161261)] = addresses[Constants.GetResourceId(81584)].ToString();
                            }
                            catch
                            {
                            }
                            row[ResourceStrings.GetKey(9452)] = name;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(357862);
                            row[ResourceStrings.GetKey(161468)] = ResourceStrings.GetKey(357867) + record.Endpoint.SizedPointerView1.Width;
                        }
                        else if (inSecondBlock && secondOffset == 1)
                        {
                            // This type has no name or address. Its only content is the string
                            // read from the Handle pointer, placed in the detail column.
                            row[ResourceStrings.GetKey(9452)] = "";
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(358270);
                            row[ResourceStrings.GetKey(161261)] = "";
                            row[ResourceStrings.GetKey(161468)] = SingletonHolder121.Invoke(record.Endpoint.RecordBlockView5.Handle);
                        }
                        else if (!inLowRange && recordType == Constants.GetResourceId(81568))
                        {
                            // Values above the low range are matched exactly. This one carries a
                            // 128-bit address, which FromIn6Address renders as text.
                            row[ResourceStrings.GetKey(9452)] = hostName;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(357898);
                            row[ResourceStrings.GetKey(161261)] = FromIn6Address(record.Endpoint.UInt32QuadView);
                        }
                        else if (!inLowRange && recordType == Constants.GetResourceId(81572))
                        {
                            row[ResourceStrings.GetKey(9452)] = hostName;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(357907);
                            row[ResourceStrings.GetKey(161261)] = "";

                            // Two numeric fields and four strings read through pointers are
                            // collected in this order for the format string at 173. No address is
                            // looked up.
                            string flags = record.Endpoint.MetaPartView1.Flags.ToString();
                            string count = record.Endpoint.MetaPartView1.Count.ToString();
                            string start = SingletonHolder121.Invoke(record.Endpoint.MetaPartView1.Start);
                            string end = SingletonHolder121.Invoke(record.Endpoint.MetaPartView1.End);
                            string baseValue = SingletonHolder121.Invoke(record.Endpoint.MetaPartView1.Base);
                            string limit = SingletonHolder121.Invoke(record.Endpoint.MetaPartView1.Limit);
                            object[] values = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(81588));
                            values[Constants.GetResourceId(81592)] = flags;
                            values[Constants.GetResourceId(81596)] = count;
                            values[Constants.GetResourceId(81600)] = start;
                            values[Constants.GetResourceId(81604)] = end;
                            values[Constants.GetResourceId(81608)] = baseValue;
                            values[Constants.GetResourceId(81612)] = limit;
                            row[ResourceStrings.GetKey(161468)] = string.Format(ResourceStrings.GetKey(357918), values);
                        }
                        else if (!inLowRange && recordType == Constants.GetResourceId(81576))
                        {
                            // The record's fifth field is an IPv4 address in network byte order;
                            // its dotted text is looked up, which hands back that same address.
                            name = FromUInt32(record.Endpoint.QuintetView1.Value4);
                            // Unlike the other branches, this lookup is not wrapped in a try. A
                            // failure here leaves the method; the list is still freed, but the
                            // grid is not rebound.
                            addresses = Dns.GetHostAddresses(name);
                            row[ResourceStrings.GetKey(9452)] = name;
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(358279);
                            row[ResourceStrings.GetKey(161261)] = addresses[Constants.GetResourceId(81648)].ToString();
                        }
                        else
                        {
                            // Unmatched types show a prefix followed by the raw Family number. The
                            // name and address columns keep whatever default the new row had.
                            row[ResourceStrings.GetKey(141292)] = ResourceStrings.GetKey(2774) + record.Family;
                        }

                        // PartOne selects one of four labels for the section column. Any value
                        // outside 0 to 3 leaves that column unset.
                        uint section = record.Address.Bits.PartOne;
                        switch (section)
                        {
                            case 0:
                                row[ResourceStrings.GetKey(161497)] = ResourceStrings.GetKey(358288);
                                break;
                            case 1:
                                row[ResourceStrings.GetKey(161497)] = ResourceStrings.GetKey(358305);
                                break;
                            case 2:
                                row[ResourceStrings.GetKey(161497)] = ResourceStrings.GetKey(358318);
                                break;
                            case 3:
                                row[ResourceStrings.GetKey(161497)] = ResourceStrings.GetKey(358337);
                                break;
                        }

                        table.Rows.Add(row);
                        // The next node is taken from the managed copy of the record, so the loop
                        // never reads the native memory again after the copy.
                        current = record.Handle;
                    }
                    grid.DataSource = table;
                }
                finally
                {
                    // The list is freed only if the query handed one back. This runs after a
                    // normal finish, the early error return, or an exception from a lookup.
                    if (!firstRecord.Equals(IntPtr.Zero))
                    {
                        DnsRecordListFree(firstRecord, (DnsFreeType)Constants.GetResourceId(81652));
                    }
                }
            }
        }
    }
}

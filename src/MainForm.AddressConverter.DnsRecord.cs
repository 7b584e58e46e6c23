using System;
using System.Net;
using System.Runtime.InteropServices;

namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class AddressConverter
        {
            /// <summary>
            /// One record of the list that DnsQuery_W returns (DNS_RECORD): the next record, the
            /// owner name, the type, the data length, the flags, the TTL, a reserved word and the
            /// record data, which EventRecordUnion views by type.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct DnsRecord
            {
                public IntPtr Handle;
                public IntPtr Name;
                public ushort Family;
                public ushort DataLength;
                public DnsRecordFlags Address;
                public uint Ttl;
                public uint Reserved;
                public EventRecordUnion Endpoint;
            }

            /// <summary>The record's flags word (DNS_RECORD_FLAGS).</summary>
            public struct DnsRecordFlags
            {
                public DnsRecordFlagBits Bits;
            }

            /// <summary>The bits of the flags word; the lowest two name the section of the answer.</summary>
            public struct DnsRecordFlagBits
            {
                public uint Value;

                public uint PartOne
                {
                    get { return Value & 3u; }
                }
            }

            // An IPv4 address as the record holds it (network byte order), in dotted form.
            private static string FromUInt32(uint address)
            {
                return new IPAddress(address).ToString();
            }

            // An IPv6 address as the record holds it (four words in network byte order).
            private static string FromIn6Address(UInt32Quad address)
            {
                byte[] bytes = new byte[16];
                BitConverter.GetBytes(address.Word0).CopyTo(bytes, 0);
                BitConverter.GetBytes(address.Word1).CopyTo(bytes, 4);
                BitConverter.GetBytes(address.Word2).CopyTo(bytes, 8);
                BitConverter.GetBytes(address.Word3).CopyTo(bytes, 12);
                return new IPAddress(bytes).ToString();
            }
        }
    }
}

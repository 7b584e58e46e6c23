namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class AddressConverter
        {
            /// <summary>
            /// The record type that DnsQuery_W takes (a WORD); the code casts its values from the
            /// readers.
            /// </summary>
            public enum DnsRecordType : ushort
            {
            }

            /// <summary>How DnsRecordListFree releases a record list.</summary>
            public enum DnsFreeType
            {
            }
        }
    }
}

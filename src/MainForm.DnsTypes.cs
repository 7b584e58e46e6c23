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

            /// <summary>
            /// The option mask that DnsQuery_W takes. MainForm.68 (not built yet) declares it with
            /// its flags; this plain declaration holds its place until that file is built.
            /// </summary>
            [System.Flags]
            public enum DnsQueryOptions
            {
            }

            /// <summary>How DnsRecordListFree releases a record list.</summary>
            public enum DnsFreeType
            {
            }
        }
    }
}

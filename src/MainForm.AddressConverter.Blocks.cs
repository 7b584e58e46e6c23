using System;

namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class AddressConverter
        {
            // The views of EventRecordUnion (MainForm.AddressConverter.EventRecordUnion) that no file declares. They hold the
            // fields that the DNS record walk (AddressConverter.cs) reads, and none where nothing
            // reads through them.
            public struct EventDataBlock
            {
                public IntPtr Value;
            }

            public struct EventLayoutBlock
            {
            }

            public struct EventRecordBlock
            {
                public IntPtr Handle;
            }

            public struct ExtendedEventBlock
            {
            }

            public struct ConnectionSnapshot
            {
            }

            public struct ByteBlock22
            {
            }

            public struct EventStatePart
            {
            }

            public struct EventSummaryPart
            {
            }

            public struct EventMetaPart
            {
                public uint Flags;
                public uint Count;
                public IntPtr Start;
                public IntPtr End;
                public IntPtr Base;
                public IntPtr Limit;
            }

            public struct ConnectionState
            {
            }

            public struct EventTailPart
            {
            }

            public struct ConnectionRecord
            {
            }

            public struct EventLinkPart
            {
            }

            public struct AddressPair
            {
            }
        }
    }
}

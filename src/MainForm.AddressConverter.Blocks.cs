namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class AddressConverter
        {
            // The views of EventRecordUnion (MainForm.68) that no file declares. Nothing reads or
            // writes through them, so they hold no fields.
            public struct EventDataBlock
            {
            }

            public struct EventLayoutBlock
            {
            }

            public struct EventRecordBlock
            {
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

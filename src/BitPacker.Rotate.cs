using System.Collections;

namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class BitPacker
        {
            /// <summary>
            /// Returns a copy of the bits turned by count places: bit i moves to bit i + count,
            /// and bits that run off one end come back at the other (a negative count turns the
            /// other way). Logon hours are kept one bit per hour of the week, so turning them by
            /// a number of hours moves them from one time zone to another.
            /// </summary>
            private static BitArray RotateBits(BitArray source, int count)
            {
                int size = source.Length;
                BitArray result = new BitArray(size);
                if (size == 0)
                {
                    return result;
                }
                int shift = ((count % size) + size) % size;
                for (int index = 0; index < size; index++)
                {
                    result[(index + shift) % size] = source[index];
                }
                return result;
            }

            /// <summary>
            /// Packs up to eight flags into a byte, the first flag in the lowest bit, the order in
            /// which BitArray reads bytes.
            /// </summary>
            private static byte ToByte(bool[] flags)
            {
                int value = 0;
                for (int index = 0; index < flags.Length && index < 8; index++)
                {
                    if (flags[index])
                    {
                        value |= 1 << index;
                    }
                }
                return (byte)value;
            }
        }
    }
}

/*
 * Keeps a BitArray alongside a separately stored target length and reads it back as bools or
 * bytes: the whole array, an arbitrary span, or a per-day slice chosen by a DayOfWeek. Every
 * resize goes through ResizeToLength, which stores the length and replaces the array with what
 * RotateBits returns for it. The Set helpers and the day readers take their counts, widths and
 * offsets from Constants.GetResourceId. A slice that reaches past the end of the array makes
 * BitArray.Get throw.
 */
using System;
using System.Collections;

namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class BitPacker
        {
            /// <summary>
            /// Starts at zero, so constructors without newLength leave it zero; SetBitSpan and the
            /// parameterless ResizeToLength read it as it stands.
            /// </summary>
            private int length = 0;
            private BitArray bits;

            public BitPacker(BitArray bitArray)
            {
                // The caller's BitArray instance is stored, not copied, so changes through either
                // reference are seen by both until a resize replaces the field.
                bits = bitArray;
            }

            public BitPacker(bool[] values)
            {
                bits = new BitArray(values);
            }

            public BitPacker(byte[] bytes)
            {
                // BitArray takes eight bits per byte, lowest bit first, so a 3-byte input gives 24
                // bits.
                bits = new BitArray(bytes);
            }

            public BitPacker(int size)
            {
                // Creates size bits, all false.
                bits = new BitArray(size);
            }

            public BitPacker(int[] values)
            {
                // BitArray takes 32 bits per int, so two ints give 64 bits.
                bits = new BitArray(values);
            }

            public BitPacker(BitArray bitArray, int newLength)
            {
                bits = bitArray;
                // After this the stored array is whatever RotateBits returns for newLength.
                ResizeToLength(newLength);
            }

            public BitPacker(bool[] values, int newLength)
            {
                bits = new BitArray(values);
                ResizeToLength(newLength);
            }

            public BitPacker(byte[] bytes, int newLength)
            {
                bits = new BitArray(bytes);
                ResizeToLength(newLength);
            }

            public BitPacker(int size, int newLength)
            {
                bits = new BitArray(size);
                ResizeToLength(newLength);
            }

            public BitPacker(int[] values, int newLength)
            {
                bits = new BitArray(values);
                ResizeToLength(newLength);
            }

            public BitArray Bits
            {
                get { return bits; }
                set { bits = value; }
            }

            public int Length
            {
                get { return length; }
                set { length = value; }
            }

            public void ResizeToLength()
            {
                // Reuses the current length, so a value set through Length only takes effect here;
                // with the initial zero it passes 0 to RotateBits.
                bits = RotateBits(bits, length);
            }

            public void ResizeToLength(int newLength)
            {
                length = newLength;
                bits = RotateBits(bits, length);
            }

            public void SetWeekDayCount()
            {
                ResizeToLength(Constants.GetResourceId(62344));
            }

            public void SetHourCount()
            {
                ResizeToLength(Constants.GetResourceId(62348));
            }

            public void SetBitSpan()
            {
                // Multiplies the current length, so call order matters: with length L and factor F
                // the new length is F*L, a second call multiplies again, and a zero length stays
                // zero.
                ResizeToLength(Constants.GetResourceId(62352) * length);
            }

            public bool[] GetBits()
            {
                bool[] result = new bool[bits.Length];
                // Start and step both come from Constants; if the step is above one, the skipped
                // positions stay false in the result.
                int index = Constants.GetResourceId(62356);
                while (index < bits.Length)
                {
                    result[index] = bits.Get(index);
                    index += Constants.GetResourceId(62360);
                }
                return result;
            }

            public bool[] GetBitRange(int start, int count)
            {
                bool[] result = new bool[count];
                // Copies positions start through start+count-1 into result from index 0; a
                // negative count fails at the array allocation, and start+count above bits.Length
                // makes BitArray.Get throw.
                for (int index = start; index < start + count; index += Constants.GetResourceId(62364))
                    result[index - start] = bits.Get(index);
                return result;
            }

            public bool[] GetDayBits(DayOfWeek day)
            {
                // DayOfWeek runs from Sunday = 0, so with a per-day width W, Tuesday (2) begins at
                // bit 2W.
                int start = (int)day * Constants.GetResourceId(62368);
                bool[] result = new bool[Constants.GetResourceId(62372)];
                for (int index = start; index < start + Constants.GetResourceId(62380); index += Constants.GetResourceId(62376))
                    result[index - start] = bits.Get(index);
                return result;
            }

            public byte[] GetBytes()
            {
                // Integer division drops any trailing bits that do not fill a whole chunk.
                int count = bits.Length / Constants.GetResourceId(62384);
                byte[] result = new byte[count];
                bool[] chunk;
                int offset = Constants.GetResourceId(62388);
                for (int index = Constants.GetResourceId(62392); index < count; index += Constants.GetResourceId(62416))
                {
                    chunk = new bool[Constants.GetResourceId(62396)];
                    for (int bit = Constants.GetResourceId(62400); bit < Constants.GetResourceId(62408); bit += Constants.GetResourceId(62404))
                        chunk[bit] = bits.Get(bit + offset);
                    result[index] = ToByte(chunk);
                    // offset moves forward once per output byte, so each chunk reads the bits
                    // after the previous one; index only counts output bytes.
                    offset += Constants.GetResourceId(62412);
                }
                return result;
            }

            public byte[] GetDayBytes(DayOfWeek day)
            {
                int start = (int)day * Constants.GetResourceId(62420);
                byte[] result = new byte[Constants.GetResourceId(62424)];
                for (int index = Constants.GetResourceId(62428); index < Constants.GetResourceId(62444); index += Constants.GetResourceId(62440))
                    result[index] = ToByte(GetBitRange(start + index * Constants.GetResourceId(62432), Constants.GetResourceId(62436)));
                return result;
            }
        }
    }
}

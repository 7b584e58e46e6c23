/*
 * Declares fixed memory layouts nested in MainForm.AddressConverter, plus one method in
 * LoadContext5 that lists event logs. EventRecordUnion places dozens of struct views at byte
 * offset 0, so all of them share the same bytes. Writing through one view and reading through
 * another reinterprets that memory rather than converting values. The small structs below supply
 * several of those views, with fields laid out in declaration order. Separately, CollectLogNames
 * appends the log names from the machine named by AppSettings.CurrentLabel to the shared Messages
 * list and returns 1 on success or 0 on failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
	#region Begin class MainForm
	
	public sealed partial class MainForm : Form
	{
		public sealed partial class AddressConverter
		{
			/// <summary>
			/// Bit flags meant to be OR-ed together. Bits without a named member, such as 32768 or
			/// 65536, are still legal values of the enum and are printed as plain numbers by
			/// ToString.
			/// </summary>
			[Flags]
			public enum DnsQueryOptions
			{
				None = 0,
				Flag1 = 1,
				Flag2 = 2,
				Flag4 = 4,
				Flag8 = 8,
				Flag16 = 16,
				Flag32 = 32,
				Flag64 = 64,
				Flag128 = 128,
				Flag256 = 256,
				Flag512 = 512,
				Flag1024 = 1024,
				Flag2048 = 2048,
				Flag4096 = 4096,
				Flag8192 = 8192,
				Flag16384 = 16384,
				Flag131072 = 131072,
				Flag262144 = 262144,
				Flag1048576 = 1048576,
				Flag2097152 = 2097152,
				Flag8388608 = 8388608,
				/// <summary>
				/// -268435456 is 0xF0000000 read as a signed int, which sets bits 28 to 31.
				/// Combining it with the other members by OR works normally, and the sign only
				/// shows when the value is cast to a wider or unsigned type.
				/// </summary>
				FlagHighNibble = -268435456
			}

			/// <summary>
			/// Every field sits at offset 0, so the struct is as large as its largest view and each
			/// view sees the same starting bytes. IntPtr fields change size between 32-bit and
			/// 64-bit processes, so the bytes that line up across two views depend on the process
			/// bitness.
			/// </summary>
			[StructLayout(LayoutKind.Explicit)]
			public struct EventRecordUnion
			{
				/// <summary>
				/// Only the first 4 bytes are read through this view. A write to it changes the
				/// leading 4 bytes of every other view as well.
				/// </summary>
				[FieldOffset(0)]
				public MainForm.AddressConverter.DwordValue DwordView;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventPointerRecord PointerRecordView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventPointerRecord PointerRecordView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView3;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView4;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView5;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView6;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView7;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView8;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView9;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView10;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView11;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView12;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView13;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView14;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView15;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView16;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView17;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventDataBlock DataBlockView18;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventLayoutBlock LayoutBlockView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventLayoutBlock LayoutBlockView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventLayoutBlock LayoutBlockView3;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventLayoutBlock LayoutBlockView4;

				[FieldOffset(0)]
				public MainForm.AddressConverter.SizedPointerRecord SizedPointerView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.SizedPointerRecord SizedPointerView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.SizedPointerRecord SizedPointerView3;

				[FieldOffset(0)]
				public MainForm.AddressConverter.SizedPointerRecord SizedPointerView4;

				[FieldOffset(0)]
				public MainForm.AddressConverter.SizedPointerRecord SizedPointerView5;

				[FieldOffset(0)]
				public MainForm.AddressConverter.SizedPointerRecord SizedPointerView6;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView3;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView4;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView5;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView6;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventRecordBlock RecordBlockView7;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ExtendedEventBlock ExtendedBlockView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.TaggedHandleRecord TaggedHandleView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.TaggedHandleRecord TaggedHandleView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.UInt32Quad UInt32QuadView;

				[FieldOffset(0)]
				public MainForm.AddressConverter.FlaggedHandleRecord FlaggedHandleView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.FlaggedHandleRecord FlaggedHandleView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ConnectionSnapshot BufferPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ConnectionSnapshot BufferPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ByteBlock22 PointerPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ByteBlock22 PointerPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventStatePart StatePartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventStatePart StatePartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventSummaryPart SummaryPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventSummaryPart SummaryPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventMetaPart MetaPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventMetaPart MetaPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.WordPairHandle HandleTwinView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.WordPairHandle HandleTwinView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ExtendedRecordInfo ExtendedRecordView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ExtendedRecordInfo ExtendedRecordView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ConnectionState AuxPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ConnectionState AuxPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventTailPart TailPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventTailPart TailPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ConnectionRecord TrailPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.ConnectionRecord TrailPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventNativeInfo NativeInfoView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventNativeInfo NativeInfoView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventLinkPart LinkPartView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.EventLinkPart LinkPartView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.UInt32Quintet QuintetView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.UInt32Quintet QuintetView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.TimestampedHandleRecord TimestampedView1;

				[FieldOffset(0)]
				public MainForm.AddressConverter.TimestampedHandleRecord TimestampedView2;

				[FieldOffset(0)]
				public MainForm.AddressConverter.TimestampedHandleRecord TimestampedView3;

				[FieldOffset(0)]
				public MainForm.AddressConverter.TimestampedHandleRecord TimestampedView4;

				[FieldOffset(0)]
				public MainForm.AddressConverter.AddressPair TagPartView1;
			}

			/// <summary>
			/// Four consecutive uints, 16 bytes in all. Seen through the union, they expose the
			/// first 16 bytes as raw words.
			/// </summary>
			public struct UInt32Quad
			{
				public uint Word0;

				public uint Word1;

				public uint Word2;

				public uint Word3;
			}

			/// <summary>
			/// Worked layout for a 64-bit process: four pointers take 32 bytes, Size and Flags end
			/// at 40, the four ushorts end at 48, Channel sits at 48, and Offset is aligned to 52,
			/// for a total of 56 bytes. In a 32-bit process, Channel sits at 32 and Offset at 36,
			/// for a total of 40 bytes.
			/// </summary>
			public struct EventNativeInfo
			{
				public IntPtr Pointer0;

				public IntPtr Pointer1;

				public IntPtr Pointer2;

				public IntPtr Pointer3;

				public uint Size;

				public uint Flags;

				public ushort Width;

				public ushort Height;

				public ushort Depth;

				public ushort Stride;

				public byte Channel;

				public int Offset;
			}

			public struct UInt32Quintet
			{
				public uint Value0;

				public uint Value1;

				public uint Value2;

				public uint Value3;

				public uint Value4;
			}

			public struct EventPointerRecord
			{
				public IntPtr Pointer0;

				public IntPtr Pointer1;

				public uint Word0;

				public uint Word1;

				public uint Word2;

				public uint Word3;

				public uint Word4;
			}

			/// <summary>
			/// The two ushorts follow the pointer directly. That gives 12 bytes of data, which is
			/// padded to 16 in a 64-bit process; a 32-bit process needs 8 bytes with no padding.
			/// </summary>
			public struct SizedPointerRecord
			{
				public IntPtr Pointer;

				public ushort Width;

				public ushort Height;
			}

			/// <summary>
			/// After Tag (4 bytes) and Kind (1 byte), Handle is aligned up to offset 8, leaving 3
			/// bytes of padding. The struct is 16 bytes in a 64-bit process and 12 in a 32-bit one.
			/// </summary>
			public struct TaggedHandleRecord
			{
				public uint Tag;

				public byte Kind;

				public IntPtr Handle;
			}

			public struct WordPairHandle
			{
				public ushort Low;

				public ushort High;

				public IntPtr Handle;
			}

			public struct TimestampedHandleRecord
			{
				public uint Value0;

				public uint Value1;

				public uint Value2;

				public IntPtr Handle;
			}

			/// <summary>
			/// Flags, Kind and Subkind fill exactly 4 bytes. Handle therefore starts at offset 4 in
			/// a 32-bit process, or at 8 after 4 bytes of padding in a 64-bit one.
			/// </summary>
			public struct FlaggedHandleRecord
			{
				public ushort Flags;

				public byte Kind;

				public byte Subkind;

				public IntPtr Handle;
			}

			public struct DwordValue
			{
				public uint Value;
			}

			/// <summary>
			/// The five small fields fill exactly 8 bytes, so Handle starts at offset 8 in both
			/// 32-bit and 64-bit processes with no padding before it.
			/// </summary>
			public struct ExtendedRecordInfo
			{
				public ushort Code;

				public byte Subcode;

				public byte Level;

				public ushort Id;

				public ushort Version;

				public IntPtr Handle;
			}
		}
		
		#region Begin class LoadContext5
		
		private sealed partial class LoadContext5
		{
			/// <summary>
			/// Returns 1 once every log name has been appended, and 0 if anything throws. Examples
			/// are an unreachable machine, missing rights, or Messages being null. Names added
			/// before a failure stay in the list.
			/// </summary>
			public int CollectLogNames()
			{
				try
				{
					
					// Messages must be assigned before this call. If it is null, the first Add
					// throws, the exception is swallowed, and the method returns 0.
					List<string> messages = this.Messages;
					// GetEventLogs with a machine name queries that computer instead of the local
					// one. Its failure surfaces as an exception, which the catch below turns into
					// 0.
					EventLog[] e = EventLog.GetEventLogs(AppSettings.CurrentLabel);
					foreach (EventLog m in e)
					{
						// Log is the log's name, not its entries. Duplicates are not filtered, so
						// calling this twice appends the same names again.
						messages.Add(m.Log);
					}
					return 1;

				}
				catch (Exception)
				{
				}
				// Reached only through the catch, because the success path returns inside the try.
				return 0;
			}
			
			/// <summary>
			/// Shared output list that CollectLogNames appends to; it is created elsewhere.
			/// </summary>
			public List<string> Messages;

			public Task<int> CountTask;

			public MainForm Owner;
		}

		#endregion
	}
	#endregion
}

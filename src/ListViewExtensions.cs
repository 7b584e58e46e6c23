/*
 * Adds two list view helpers: one sets a header sort mark and one autosizes columns in two passes.
 * SetSortIcon sends a message to the list view to get a handle. Through that handle it reads each
 * column's item state, edits some state bits and writes the item back. Because each item is read
 * before it is written, bits outside the masks keep the values that were read.
 */
using System;
using System.Windows.Forms;

namespace App
{
	internal static class ListViewExtensions
	{
		public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
		{
			// The handle returned here, not the list view's own handle, is the target of every
			// per-column read and write below.
			IntPtr columnHeader = NativeMethods2.SendMessage(listView.Handle, Constants.GetResourceId(13952), IntPtr.Zero, IntPtr.Zero);

			for (int columnNumber = Constants.GetResourceId(13956); columnNumber <= listView.Columns.Count - Constants.GetResourceId(14004); columnNumber += Constants.GetResourceId(14000))
			{
				IntPtr columnPtr = new IntPtr(columnNumber);
				ListViewItemInfo item = new ListViewItemInfo();
				item.Mask = Constants.GetResourceId(13960);

				NativeMethods2.SendMessageLvItem(columnHeader, Constants.GetResourceId(13964), columnPtr, ref item);

				if (order != SortOrder.None && columnNumber == columnIndex)
				{
					// Subtracting an offset from (int)order selects the switch case. A result
					// other than 0 or 1 skips both cases, so only the bits set after the switch
					// are added.
					int sortIndex = (int)order - Constants.GetResourceId(13968);
					switch (sortIndex)
					{
						case 0:
							item.State &= Constants.GetResourceId(13972);
							item.State |= Constants.GetResourceId(13976);
							break;
						case 1:
							item.State &= Constants.GetResourceId(13980);
							item.State |= Constants.GetResourceId(13984);
							break;
					}
					item.State |= Constants.GetResourceId(13988);
				}
				else
				{
					// Every other column, and every column when order is None, has its state ANDed
					// with a mask instead.
					item.State &= Constants.GetResourceId(13992);
				}

				NativeMethods2.SendMessageLvItem(columnHeader, Constants.GetResourceId(13996), columnPtr, ref item);
			}
		}

		public static void ResizeColumnsToContent(this ListView listView)
		{
			listView.AutoResizeColumns((ColumnHeaderAutoResizeStyle)Constants.GetResourceId(14008));
			// The second resize runs after the first, so its widths are the ones left in place.
			listView.AutoResizeColumns((ColumnHeaderAutoResizeStyle)Constants.GetResourceId(14012));
		}

		/// <summary>
		/// This struct is passed by ref to the native SendMessage, so its field order and types
		/// define its memory layout. Reordering or retyping a field changes what the native side
		/// reads and writes.
		/// </summary>
		public struct ListViewItemInfo
		{
			public int Mask;
			public int ItemIndex;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
			public string Text;
			public IntPtr Param;
			public int SubItemIndex;
			public int State;
			public int StateMask;
			public int ImageIndex;
			public int Indent;
		}
	}
}

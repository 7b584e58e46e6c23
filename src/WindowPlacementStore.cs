/*
 * Turns a window's placement into an XML string and back, so it can be stored as text and
 * reapplied later. Save reads the placement through user32 and serializes it with a shared
 * serializer. The XML goes through UTF-8 bytes in both directions. Restore deserializes the
 * string, overwrites length and flags, may replace showCmd, and then applies the result. A nested
 * comparer works like ListViewColumnSorter but reads its own resource ids.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BrimeRel;

namespace App
{
	internal sealed class WindowPlacementStore
	{
		private static readonly Encoding encoding = Encoding.UTF8;
		/// <summary>
		/// The serializer is built once and shared, because constructing an XmlSerializer for a
		/// type is costly.
		/// </summary>
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(WINDOWPLACEMENT));

		public static string Save(IntPtr windowHandle)
		{
			WINDOWPLACEMENT placement;
			NativeMethods2.GetWindowPlacement(windowHandle, out placement);

			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
				{
					serializer.Serialize(xmlTextWriter, placement);
					byte[] xmlBytes = memoryStream.ToArray();
					return encoding.GetString(xmlBytes);
				}
			}
		}

		public static void Restore(IntPtr windowHandle, string placementXml)
		{
			// Null or empty input leaves the window unchanged.
			if (string.IsNullOrEmpty(placementXml))
			{
				return;
			}

			byte[] xmlBytes = encoding.GetBytes(placementXml);

			// Deserialization errors surface as InvalidOperationException and are swallowed below,
			// so the window keeps its current placement.
			try
			{
				WINDOWPLACEMENT placement;
				using (MemoryStream memoryStream = new MemoryStream(xmlBytes))
				{
					placement = (WINDOWPLACEMENT)serializer.Deserialize(memoryStream);
				}

				// Length is set after deserialization because the Win32 call checks this size
				// field, whatever value the XML held.
				placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
				placement.flags = Constants.GetResourceId(14016);
				// A stored showCmd equal to one resource value is replaced by another before it is
				// applied. Any other value is kept.
				placement.showCmd = placement.showCmd == Constants.GetResourceId(14020) ? Constants.GetResourceId(14024) : placement.showCmd;
				NativeMethods2.SetWindowPlacement(windowHandle, ref placement);
			}
			catch (InvalidOperationException)
			{
			}
		}

		internal sealed class ColumnSorter : IComparer
		{
			private int column;
			private SortOrder order;
			private readonly CaseInsensitiveComparer comparer;

			public ColumnSorter()
			{
				column = Constants.GetResourceId(14040);
				order = (SortOrder)Constants.GetResourceId(14044);
				comparer = new CaseInsensitiveComparer();
			}

			public int Compare(object x, object y)
			{
				ListViewItem itemX = (ListViewItem)x;
				ListViewItem itemY = (ListViewItem)y;

				int result = comparer.Compare(itemX.SubItems[column].Text, itemY.SubItems[column].Text);

				if ((int)order == Constants.GetResourceId(14028))
				{
					return result;
				}
				if ((int)order == Constants.GetResourceId(14032))
				{
					return -result;
				}
				return Constants.GetResourceId(14036);
			}

			public int Column
			{
				get { return column; }
				set { column = value; }
			}

			public SortOrder Order
			{
				get { return order; }
				set { order = value; }
			}
		}
	}
}

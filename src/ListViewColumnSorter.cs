/*
 * Orders list view items by the text of one subitem column, ignoring case. Column and Order can be
 * changed between sorts. Order decides whether Compare returns the plain comparison, its negation
 * or a fixed value.
 */
using System.Collections;
using System.Windows.Forms;

namespace App
{
	internal sealed class ListViewColumnSorter : IComparer
	{
		private int column;
		private SortOrder order;
		private readonly CaseInsensitiveComparer comparer;

		public ListViewColumnSorter()
		{
			column = Constants.GetResourceId(14060);
			order = (SortOrder)Constants.GetResourceId(14064);
			comparer = new CaseInsensitiveComparer();
		}

		public int Compare(object x, object y)
		{
			ListViewItem itemX = (ListViewItem)x;
			ListViewItem itemY = (ListViewItem)y;

			// Column indexes each item's SubItems, so an item with fewer than Column plus one
			// subitems makes the indexer throw.
			int result = comparer.Compare(itemX.SubItems[column].Text, itemY.SubItems[column].Text);

			if ((int)order == Constants.GetResourceId(14048))
			{
				return result;
			}
			if ((int)order == Constants.GetResourceId(14052))
			{
				return -result;
			}
			return Constants.GetResourceId(14056);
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

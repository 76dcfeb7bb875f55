using System.Collections;
using System.Windows.Forms;

namespace CALVENIA.TAsync
{
	/// <summary>
	/// Sorts list view items by the text of one column in the given order; None leaves them unsorted.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		public int SortColumn { get; set; }

		public SortOrder Order { get; set; }

		public int Compare(object x, object y)
		{
			int result = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text);
			return Order == SortOrder.Ascending ? result : Order == SortOrder.Descending ? -result : 0;
		}
	}
}

/*
 * Orders ListView items by the text of one column, for use as a ListView sorter.
 */
using System.Collections;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
public class ItemComparer : IComparer
{
	private readonly int _columnIndex;
	private SortOrder _sortOrder;

	public ItemComparer(SortOrder sortOrder, int columnIndex)
	{
		_sortOrder = sortOrder;
		_columnIndex = columnIndex;
	}

	public int Compare(object x, object y)
	{
		var firstString = ((ListViewItem)x).SubItems[_columnIndex].Text;
		var secondString = ((ListViewItem)y).SubItems[_columnIndex].Text;

		// Culture-sensitive comparison. Descending negates the result, and SortOrder.None returns
		// 0, so every pair counts as equal.
		var unadjustedOrder = string.Compare(firstString, secondString);

		switch (_sortOrder)
		{
			case SortOrder.Ascending:
				return unadjustedOrder;
			case SortOrder.Descending:
				return -1 * unadjustedOrder;
			default:
				return 0;
		}
	}
}
}

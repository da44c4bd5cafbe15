/*
 * Orders ListView items by the text of one column's subitem, using culture-sensitive string
 * comparison.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology
{
	public class ItemComparer : IComparer
	{
		private readonly int _columnIndex;
		private readonly SortOrder _sortOrder;

		public ItemComparer(SortOrder sortOrder, int columnIndex)
		{
			_sortOrder = sortOrder;
			_columnIndex = columnIndex;
		}

		public int Compare(object x, object y)
		{
			var subItemx = ((ListViewItem)x).SubItems[_columnIndex].Text;
			var subItemy = ((ListViewItem)y).SubItems[_columnIndex].Text;

			int result = String.Compare(subItemx, subItemy);

			// Descending negates the result; any other sort order returns 0, which treats all
			// items as equal.
			switch (_sortOrder)
			{
				case SortOrder.Ascending:
					return result;
				case SortOrder.Descending:
					return result * -1;
				default:
					return 0;
			}
		}
	}
}

/*
 * Orders ListViewItem rows for manual ListView sorting by the text of one column, negating the
 * result for descending order and treating every pair as equal for any other SortOrder.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    public class ItemComparer : IComparer
    {
        readonly int _columnIndex;
        SortOrder _sortOrder;

        public ItemComparer(SortOrder sortOrder, int columnIndex)
        {
            _sortOrder = sortOrder;
            _columnIndex = columnIndex;
        }
        // Implements the manual sorting of items by columns.
        public int Compare(object x, object y)
        {
            // Both items must be ListViewItem instances with a sub-item at _columnIndex, or the
            // cast or the index throws.
            string row1 = ((ListViewItem)x).SubItems[_columnIndex].Text;
            string row2 = ((ListViewItem)y).SubItems[_columnIndex].Text;

            // The two-argument String.Compare is culture-sensitive and case-sensitive, and puts
            // null before any string.
            int result = String.Compare(row1, row2);

            switch (_sortOrder)
            { 
                case SortOrder.Ascending:
                    return result;
                case SortOrder.Descending:
                    return -1 * result;
                default:
                    return 0;
            }
        }
    }

}

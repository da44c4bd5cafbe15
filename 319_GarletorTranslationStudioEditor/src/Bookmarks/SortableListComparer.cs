/*
 * Compares two items by the value of one property descriptor, for sorting a bound list by column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    public class SortableListComparer<T> : IComparer<T>
    {
        public PropertyDescriptor SortProperty { get; set; }
        public ListSortDirection SortDirection { get; set; }

        public virtual int Compare(T item1, T item2)
        {
            // With no property set every pair compares equal.
            if (SortProperty == null)
                return 0;
            var value1 = item1 == null ? null : SortProperty.GetValue(item1);
            var value2 = item2 == null ? null : SortProperty.GetValue(item2);
            int result;
            // Nulls, including null items, sort before any value in ascending order; values that
            // are not both IComparable compare equal.
            if (value1 == null)
            {
                result = value2 == null ? 0 : -1;
            }
            else if (value2 == null)
            {
                result = 1;
            }
            else
            {
                if (!(value1 is IComparable comparable1) || !(value2 is IComparable comparable2))
                    return 0;
                result = comparable1.CompareTo(comparable2);
            }

            // Descending negates the result, so nulls move to the end; for values 3 and 5 a
            // negative result becomes positive.
            if (SortDirection == ListSortDirection.Descending)
                result = -result;

            return result;
        }
    }
}

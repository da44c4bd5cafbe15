/*
 * Compares two items by the value of a chosen property, putting nulls first and reversing the
 * result for descending order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
  public class SortableListComparer<T> : IComparer<T>
  {
    public PropertyDescriptor SortProperty { get; set; }

    public ListSortDirection SortDirection { get; set; }

    public virtual int Compare(T item1, T item2)
    {
      // With no property set, every pair compares as equal.
      if (SortProperty == null)
        return 0;

      var value1 = item1 == null ? null : SortProperty.GetValue(item1);
      var value2 = item2 == null ? null : SortProperty.GetValue(item2);

      int result;

      // A null item or null property value sorts before any non-null one; for example, null
      // against 5 gives -1 ascending and 1 descending.
      if (value1 == null && value2 == null)
        result = 0;
      else if (value1 == null)
        result = -1;
      else if (value2 == null)
        result = 1;
      else
      {
        var comparable1 = value1 as IComparable;
        var comparable2 = value2 as IComparable;

        // If either value lacks IComparable, the pair counts as equal.
        if (comparable1 == null || comparable2 == null)
          return 0;

        result = comparable1.CompareTo(comparable2);
      }

      // is sort order descending ?
      if (SortDirection == ListSortDirection.Descending)
      {
        result = -result;
      }

      return result;
    }
  }
}

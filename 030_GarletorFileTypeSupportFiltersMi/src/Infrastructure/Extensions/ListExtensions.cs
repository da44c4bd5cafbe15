/*
 * Edits collections in place: truncating at a value, removing by predicate, and inserting next to
 * an existing element, with equality decided by Equals or IndexOf.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    static class ListExtensions
    {
        public static void RemoveAfter<T>(this ICollection<T> collection, T value)
        {
            // Keeps only the items before the first element equal to value, dropping that element
            // and everything after it: [a, b, c, d] with c becomes [a, b].
            var itemsToKeep = collection.TakeWhile(x => !x.Equals(value));
            // Items are copied to a list first because clearing while the lazy query enumerates
            // the collection would invalidate the enumeration.
            var keptList = itemsToKeep.ToList();
            // If value is absent every item is kept, so the collection is left untouched.
            if (keptList.Count == collection.Count) return;
            collection.Clear();
            keptList.ForEach(x => collection.Add(x));
        }

        public static void RemoveAll<T>(this IList<T> collection, Predicate<T> condition)
        {
            var list = collection as List<T>;
            if (list != null)
            {
                list.RemoveAll(condition);
                return;
            }

            // Null or read-only collections are ignored without an error.
            if (collection == null || collection.IsReadOnly) return;

            // Walking backwards means RemoveAt only shifts items already visited, so no element is
            // skipped.
            for (var i = collection.Count - 1; i >= 0; i--)
            {
                if (condition(collection[i]))
                {
                    collection.RemoveAt(i);
                }
            }
        }

        public static void InsertBefore<T>(this IList<T> collection, T existingValue, T newValue)
        {
            if (existingValue == null) return;

            var index = collection.IndexOf(existingValue);
            if (index > -1)
            {
                collection.Insert(index, newValue);
            }
        }

        public static void InsertAfter<T>(this IList<T> collection, T existingValue, T newValue)
        {
            if (existingValue == null) return;

            var index = collection.IndexOf(existingValue);
            // When existingValue is the last element, index + 1 equals Count and the new value is
            // appended.
            if (index + 1 < collection.Count)
            {
                collection.Insert(index + 1, newValue);
            }
            else
            {
                collection.Add(newValue);
            }
        }
    }
}

/*
 * Stack-like helpers that work at the tail of a List<T>: they remove the last item, read the last
 * or second-to-last item, and insert an item just before the last one.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml;

namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    static class ListExtension
    {
        public static void RemoveLast<T>(this List<T> list)
        {
            // On an empty list the index is -1, and RemoveAt throws ArgumentOutOfRangeException.
            list.RemoveAt(list.Count - 1);
        }

        public static T Last<T>(this List<T> list)
        {
            // An empty list yields default(T) rather than throwing.
            return (list.Count > 0) ? list[list.Count - 1] : default(T);
        }

        public static T BeforeLast<T>(this List<T> list)
        {
            return (list.Count > 1) ? list[list.Count - 2] : default(T);
        }

        /// <summary>
        /// For [a, b], adding c gives [a, c, b]; an empty list simply receives the item.
        /// </summary>
        public static void AddBeforeLast<T>(this List<T> list, T item)
        {
            if (list.Count > 0)
            {
                list.Insert(list.Count - 1, item);
            }
            else
            {
                list.Add(item);
            }
        }
    }
}

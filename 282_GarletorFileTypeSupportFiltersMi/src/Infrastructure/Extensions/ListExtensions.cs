/*
 * Sorts a sequence with bubble sort and returns the sorted list, using the default comparer when
 * none is given.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions
{
    internal static class ListExtensions
    {
        public static IEnumerable<T> BubbleSort<T>(this IEnumerable<T> enumerableCollection, IComparer<T> comparer = null)
        {
            if (enumerableCollection == null)
                return null;

            // An IList<T> input, arrays included, is sorted in place and so changed for the
            // caller; other sequences are copied into a new list first.
            var collection = enumerableCollection as IList<T> ?? enumerableCollection.ToList();

            if (!collection.Any())
                return collection;

            if (comparer == null)
                comparer = Comparer<T>.Default;

            var n = collection.Count();

            bool swapMade;
            // Passes repeat until one makes no swap. Only strictly greater pairs swap, so equal
            // items keep their order. Example: [3,1,2] becomes [1,2,3] in the first pass, and a
            // second pass with no swaps ends the loop.
            do
            {
                swapMade = false;

                for (var i = 0; i < n - 1; i++)
                {
                    if (comparer.Compare(collection[i], collection[i + 1]) > 0)
                    {
                        swapMade = true;

                        var temp = collection[i];
                        collection[i] = collection[i + 1];
                        collection[i + 1] = temp;
                    }
                }
            } while (swapMade);

            return collection;
        }
    }
}

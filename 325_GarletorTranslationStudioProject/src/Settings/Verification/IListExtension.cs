/*
 * Adds the items of a non-generic sequence to a typed list, in order.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal static class IListExtension
    {
        public static void AddRange<T>(this IList<T> destinationItems, System.Collections.IEnumerable sourceItems)
        {
            foreach (var item in sourceItems)
            {
                // An item of the wrong type throws, and the items before it stay added.
                destinationItems.Add((T)item);
            }
        }
    }
}

/*
 * Appends a non-generic sequence to a typed list, casting each item to T in order.
 */
using System.Collections;
using System.Collections.Generic;

namespace Garletor.ProjectApi.TermVerifier
{
	internal static class IListExtension
	{
		public static void AddRange<T>(this IList<T> destinationItems, IEnumerable sourceItems)
		{
			// An item that fails the cast throws, and earlier items stay added.
			foreach (T item in sourceItems)
			{
				destinationItems.Add(item);
			}
		}
	}
}

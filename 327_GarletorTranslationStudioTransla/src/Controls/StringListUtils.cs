/*
 * Null-tolerant helpers for the date format editor: one merges two string lists without duplicates
 * and the other compares two lists in order.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	using System.Collections.Generic;
	using System.Linq;

	internal static class StringListUtils
	{
		public static List<string> MergeLists(List<string> list1, List<string> list2)
		{
			IEnumerable<string> l1 = list1 ?? Enumerable.Empty<string>();
			IEnumerable<string> l2 = list2 ?? Enumerable.Empty<string>();

			// Union drops duplicates and keeps first-seen order, so ["a","b"] and ["b","c"] give
			// ["a","b","c"].
			return (!l1.Any() && !l2.Any()) ? null : l1.Union(l2).ToList();
		}

		public static bool AreListEqual(List<string> a, List<string> b)
		{
			if (a == null)
			{
				// A null a is never equal to anything, not even to a null b.
				return false;
			}

			return a.SequenceEqual(b ?? Enumerable.Empty<string>());
		}
	}
}

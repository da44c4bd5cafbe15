/*
 * Orders term hits for the hit list. Hits recognized at positions in the text come after those
 * that are not, recognized hits are ordered by their earliest position, and the rest are ordered
 * by score and then by text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Terminology
{
	public static class HitListSorter
	{
		public static int CompareHits(TermHit first, TermHit second)
		{
			var firstTermRecHit = first as TermRecognitionHit;
			var secondTermRecHit = second as TermRecognitionHit;

			var firstTermRecognized = firstTermRecHit != null && firstTermRecHit.Positions.Count >= 1;
			var secondTermRecognized = secondTermRecHit != null && secondTermRecHit.Positions.Count >= 1;
			if (firstTermRecognized)
			{
				if (secondTermRecognized)
				{
					return GetFirstPosition(firstTermRecHit.Positions).CompareTo(GetFirstPosition(secondTermRecHit.Positions));
				}

				return 1;
			}
			else if (secondTermRecognized)
			{
				return -1;
			}

			// No hit is recognized. Sort by score or, if score is the same, alphabetically.
			if (first.Score != 0 &&
				second.Score != 0 &&
				first.Score != second.Score)
			{
				// Higher scores come first, so 95 sorts before 80; a score of 0 on either side
				// skips this step and falls through to text order.
				return second.Score.CompareTo(first.Score);
			}

			return CompareByText(first, second);
		}

		private static int CompareByText(TermHit hitTerm1, TermHit hitTerm2)
		{
			var cultureInfo = CultureInfo.InvariantCulture;

			// Get a SortKey object by calling CompareInfo.GetSortKey.
			var sortKey1 = cultureInfo.CompareInfo.GetSortKey(hitTerm1.Text);
			var sortKey2 = cultureInfo.CompareInfo.GetSortKey(hitTerm2.Text);

			// Compare the SortKey objects.
			return SortKey.Compare(sortKey1, sortKey2);
		}

		private static int GetFirstPosition(IEnumerable<MarkupPosition> positions)
		{
			// Returns the smallest Start. First() would throw on an empty list, but CompareHits
			// calls this only when there is at least one position.
			var firstPosition = positions.First().Start;

			foreach (var pos in positions)
			{
				if (pos.Start < firstPosition)
				{
					firstPosition = pos.Start;
				}
			}

			return firstPosition;
		}
	}
}

using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologySearch;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
	public static class HitListSorter
	{
		/// <summary>
		/// Recognition hits with at least one position sort after all others, ordered by their
		/// earliest start. Other hits sort by ascending score when both scores are nonzero and
		/// differ, and otherwise by text.
		/// </summary>
		public static int CompareHits(ITermHit first, ITermHit second)
		{
		    var firstAsTermRecognitionHit = (first as ITermRecognitionHit);
		    var secondAsTermRecognitionHit = (second as ITermRecognitionHit);

		    var isFirstATermRecognitionHit = (firstAsTermRecognitionHit != null) && (firstAsTermRecognitionHit.Positions.Count >= 1);
            var isSecondATermRecognitionHit = (secondAsTermRecognitionHit != null) && (secondAsTermRecognitionHit.Positions.Count >= 1);

            // Terms recognized by NER are displayed as recognized terms (bold)
            // in the Hitlist when the TB search is performed from the Terminology Recognition Results pane.
            if (isFirstATermRecognitionHit)
		        return isSecondATermRecognitionHit ? GetFirstPosition(firstAsTermRecognitionHit.Positions).CompareTo(GetFirstPosition(secondAsTermRecognitionHit.Positions)) : 1;

            if (isSecondATermRecognitionHit)
		        return -1;

            // A zero score on either side counts as no score.
            if (first.Score != 0 && second.Score != 0 && first.Score != second.Score)
				return first.Score.CompareTo(second.Score);

			return CompareByText(first, second);
		}

	    static int CompareByText(ITermHit hitTerm1, ITermHit hitTerm2)
		{
		    CultureInfo invariantCulture = CultureInfo.InvariantCulture;
            // Invariant sort keys keep the text order the same under every user culture.
            SortKey sortKey1 = invariantCulture.CompareInfo.GetSortKey(hitTerm1.Text);
            SortKey sortKey2 = invariantCulture.CompareInfo.GetSortKey(hitTerm2.Text);
            return SortKey.Compare(sortKey1, sortKey2);
        }

        /// <summary>
        /// Get the lowest 'Start' out of all the provided positions.
        /// </summary>
        /// <remarks>
        /// Expects that at least one start provided, since it takes the first value as a start,
        /// and it does not make sense to call this method with a list of 0 items since a value
        /// will be returned anyway (the first value of the list).
        /// </remarks>
        private static int GetFirstPosition(IEnumerable<ITermRecognitionHitPosition> positions)
        {
            // Example: starts 12, 4 and 9 give 4. CompareHits only passes lists with at least one
            // position.
            int minStart = positions.First().Start;

            foreach (var hitPosition in positions)
                if (hitPosition.Start < minStart)
                    minStart = hitPosition.Start;

            return minStart;
        }

    }
}

/*
 * Filters merged segment and subsegment search results down to translation-memory fuzzy matches
 * that carry alignment data. Qualifying results are returned in a new list, in their original
 * order.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.Translation.FuzzyMatchRepair
{
	public class FuzzyMatchRepairSegmentFilter : IFuzzyMatchRepairSegmentFilter
	{
		public List<SearchResult> FilterSearchResults(SegmentAndSubsegmentSearchResultsMerged searchResults)
		{
			var filteredSearchResults = new List<SearchResult>();
			
			foreach (var searchResult in searchResults)
			{
				if (IsTmFuzzyMatch(searchResult))
				{
					filteredSearchResults.Add(searchResult);
				}
			}
			return filteredSearchResults;
		}

		private static bool IsTmFuzzyMatch(SearchResult searchResult)
		{
			// A result qualifies if it is not an exact match, or if it is exact but has a tag
			// mismatch. Results missing scoring or alignment data are dropped before the origin is
			// checked.
			if (searchResult.ScoringResult != null
			    && (!searchResult.ScoringResult.IsExactMatch || searchResult.ScoringResult.TagMismatch)
			    && searchResult.TranslationProposal?.AlignmentData != null
			    )
			{
				return searchResult.TranslationProposal.Origin == TranslationUnitOrigin.TM;
			}
			return false;
		}
	}
}

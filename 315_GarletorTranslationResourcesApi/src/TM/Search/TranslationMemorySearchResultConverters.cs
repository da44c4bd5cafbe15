using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationResourcesApi.TM.Search
{
	/// <summary>
	/// Converts translation memory search results between their plain and their segment-and-subsegment forms.
	/// </summary>
	public static class TranslationMemorySearchResultConverters
	{
		/// <summary>
		/// Each segment's results as segment-and-subsegment results without fragment matches; null stays null,
		/// also for a single segment.
		/// </summary>
		public static SegmentAndSubsegmentSearchResults[] ToSegmentAndSubsegmentSearchResults(SearchResults[] searchResults)
		{
			return searchResults?
				.Select(results => results == null ? null : new SegmentAndSubsegmentSearchResults(results, null))
				.ToArray();
		}
	}
}

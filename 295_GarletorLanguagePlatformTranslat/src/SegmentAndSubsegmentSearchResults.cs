using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The segment matches of a search together with its subsegment matches.
	/// </summary>
	[DataContract]
	public class SegmentAndSubsegmentSearchResults : SearchResults
	{
		/// <summary>
		/// Takes over the segment results (none when <paramref name="searchResults"/> is null).
		/// </summary>
		public SegmentAndSubsegmentSearchResults(SearchResults searchResults, SubsegmentSearchResultsCollection subsegmentSearchResultsCollection)
		{
			if (searchResults != null)
			{
				Results = new List<SearchResult>(searchResults.Results);
				SourceSegment = searchResults.SourceSegment;
				SourceHash = searchResults.SourceHash;
				SortOrder = searchResults.SortOrder;
			}
			SubsegmentSearchResultsCollection = subsegmentSearchResultsCollection;
		}

		/// <summary>
		/// Null when no subsegment search was made.
		/// </summary>
		[DataMember]
		public SubsegmentSearchResultsCollection SubsegmentSearchResultsCollection { get; set; }
	}
}

using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The merged segment matches of a cascade, with the subsegment matches of each provider that gave any.
	/// </summary>
	public class SegmentAndSubsegmentSearchResultsMerged : SearchResultsMerged
	{
		/// <summary>
		/// Null when no subsegment search was made.
		/// </summary>
		public List<SubsegmentSearchResultsCollection> SubsegmentSearchResultsCollectionList { get; set; }
	}
}

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The subsegment matches of one fragment of the searched segment; the fragment is a range of the
	/// segment's features.
	/// </summary>
	[CollectionDataContract]
	public class SubsegmentSearchResults : List<SubsegmentSearchResult>
	{
		public SubsegmentSearchResults(short sourceFeatureStartIndex, short sourceFeatureCount, short significantFeatureCount)
		{
			SourceFeatureStartIndex = sourceFeatureStartIndex;
			SourceFeatureCount = sourceFeatureCount;
			SignificantFeatureCount = significantFeatureCount;
		}

		public short SourceFeatureStartIndex { get; }

		public short SourceFeatureCount { get; }

		public short SignificantFeatureCount { get; }
	}
}

using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// One subsegment match: a fragment of a stored unit that matches a fragment of the searched
	/// segment, given as token ranges of the match (in the unit's source), of the query and of the
	/// fragment's translation (in the unit's target).
	/// </summary>
	[DataContract]
	public class SubsegmentSearchResult : SearchResult
	{
		public SubsegmentSearchResult(TranslationUnit memoryTranslationUnit, short matchTokenIndex, short matchTokenCount,
			short queryTokenIndex, short queryTokenCount, short translationTokenIndex, short translationTokenCount,
			SubsegmentMatchType matchType, string translationFeatureString, float confidence)
			: base(memoryTranslationUnit)
		{
			MatchTokenIndex = matchTokenIndex;
			MatchTokenCount = matchTokenCount;
			QueryTokenIndex = queryTokenIndex;
			QueryTokenCount = queryTokenCount;
			TranslationTokenIndex = translationTokenIndex;
			TranslationTokenCount = translationTokenCount;
			MatchType = matchType;
			TranslationFeatureString = translationFeatureString;
			Confidence = confidence;
		}

		[DataMember]
		public short MatchTokenIndex { get; set; }

		[DataMember]
		public short MatchTokenCount { get; set; }

		[DataMember]
		public short QueryTokenIndex { get; set; }

		[DataMember]
		public short QueryTokenCount { get; set; }

		[DataMember]
		public short TranslationTokenIndex { get; set; }

		[DataMember]
		public short TranslationTokenCount { get; set; }

		[DataMember]
		public SubsegmentMatchType MatchType { get; set; }

		[DataMember]
		public string TranslationFeatureString { get; set; }

		[DataMember]
		public float Confidence { get; set; }
	}
}

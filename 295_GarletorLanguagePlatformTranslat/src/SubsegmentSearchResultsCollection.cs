using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The subsegment matches of a searched segment, by fragment, with the segment and the features it
	/// was split into.
	/// </summary>
	[DataContract]
	public class SubsegmentSearchResultsCollection
	{
		[DataMember]
		public Segment SourceSegment { get; set; }

		[DataMember]
		public List<string> SourceSegmentFeatures { get; set; }

		[DataMember]
		public List<SubsegmentSearchResults> ResultsPerFragment { get; set; }
	}
}

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How a subsegment search picks its fragments: the least number of features (and of significant
	/// features) a fragment must cover for a full match and for a baseline (TM/termbase) match, and the
	/// kinds of match wanted.
	/// </summary>
	[DataContract]
	public class SubsegmentSearchSettings
	{
		[DataMember]
		public int MinFeatures { get; set; }

		/// <summary>
		/// Whether matches are scored the older way under advanced tokenization; null leaves it to the memory.
		/// </summary>
		[DataMember]
		public bool? AdvancedTokenizationLegacyScoring { get; set; }

		[DataMember]
		public int MinSignificantFeatures { get; set; }

		[DataMember]
		public int MinTM_TDBFeatures { get; set; }

		[DataMember]
		public int MinTM_TDBSignificantFeatures { get; set; }

		/// <summary>
		/// Null leaves the choice to the memory.
		/// </summary>
		[DataMember]
		public List<SubsegmentMatchType> SubsegmentMatchTypes { get; set; }
	}
}

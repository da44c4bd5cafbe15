using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The kinds of translation memory searches.
	/// </summary>
	[DataContract]
	public enum SearchMode
	{
		/// <summary>Only exact matches.</summary>
		[EnumMember] ExactSearch,
		/// <summary>Exact matches, and fuzzy matches only when there is no exact one.</summary>
		[EnumMember] NormalSearch,
		/// <summary>Exact and fuzzy matches.</summary>
		[EnumMember] FullSearch,
		/// <summary>Source segments that hold the searched text.</summary>
		[EnumMember] ConcordanceSearch,
		/// <summary>Target segments that hold the searched text.</summary>
		[EnumMember] TargetConcordanceSearch,
		/// <summary>Units whose source and target are those searched.</summary>
		[EnumMember] DuplicateSearch,
		/// <summary>
		/// An exact search that also asks for fuzzy matches when an exact one is found, to show the least penalized.
		/// </summary>
		[EnumMember]
		MinimalPenaltyExactMatch,
		/// <summary>
		/// The target concordance search (same as <see cref="TargetConcordanceSearch"/>).
		/// </summary>
		TargetOnly = TargetConcordanceSearch
	}
}

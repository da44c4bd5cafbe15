using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Whether a match's text context was the document's.
	/// </summary>
	[DataContract]
	public enum TextContextMatch
	{
		[EnumMember] NoMatch,
		[EnumMember] SourceMatch,
		[EnumMember] SourceTargetMatch,
		/// <summary>
		/// The preceding and the following source segments match.
		/// </summary>
		[EnumMember] PrecedingAndFollowingSourceMatch
	}
}

using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// What a context match compares: the preceding source and its translation, or the preceding
	/// and following source segments.
	/// </summary>
	[DataContract]
	public enum TextContextMatchType
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		PrecedingSourceAndTarget = 1,
		[EnumMember]
		PrecedingAndFollowingSource = 2
	}
}

using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The fuzzy indexes a translation memory keeps. The values are stored and sent to the
	/// storage's procedures; keep them.
	/// </summary>
	[Flags]
	[DataContract]
	public enum FuzzyIndexes
	{
		[EnumMember]
		SourceWordBased = 1,
		[EnumMember]
		SourceCharacterBased = 2,
		[EnumMember]
		TargetCharacterBased = 4,
		[EnumMember]
		TargetWordBased = 8
	}
}

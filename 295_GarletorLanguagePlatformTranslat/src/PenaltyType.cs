using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The reasons a match's score is lowered.
	/// </summary>
	[DataContract]
	public enum PenaltyType
	{
		[EnumMember] Unknown = 0,
		[EnumMember] TagMismatch,
		[EnumMember] MemoryTagsDeleted,
		[EnumMember] TargetSegmentMismatch,
		[EnumMember] FilterPenalty,
		[EnumMember] ProviderPenalty,
		[EnumMember] MultipleTranslations,
		[EnumMember] AutoLocalization,
		[EnumMember] TextReplacement,
		[EnumMember] Alignment,
		[EnumMember] CharacterWidthDifference
	}
}

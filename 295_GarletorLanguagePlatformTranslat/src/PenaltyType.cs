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
		[EnumMember] CharacterWidthDifference,
		/// <summary>
		/// The penalties of the translation memory's own match rules, which the cloud service applies too.
		/// </summary>
		[EnumMember] Created,
		[EnumMember] NotCreatedAutomatically,
		[EnumMember] DocumentContext,
		[EnumMember] AlignedContext,
		[EnumMember] TranslationOrigin,
		[EnumMember] FuzzyOrigin,
		[EnumMember] NotTheCurrentDefaultTranslation,
		[EnumMember] SourceWordsModified,
		[EnumMember] SourceCharsModified,
		[EnumMember] AdditionalWordsModified,
		[EnumMember] AdditionalCharsModified,
		[EnumMember] SourceCaseModified,
		[EnumMember] SourceWhitespaceModified,
		[EnumMember] SourceCharSubstituted,
		[EnumMember] SourceCharsRetokenized,
		[EnumMember] TagsModified,
		[EnumMember] FilterMatch,
		/// <summary>
		/// The penalties for the status of the matching unit's translation.
		/// </summary>
		[EnumMember] TuStatusNotTranslated,
		[EnumMember] TuStatusDraft,
		[EnumMember] TuStatusTranslated,
		[EnumMember] TuStatusTranslationRejected,
		[EnumMember] TuStatusTranslationApproved,
		[EnumMember] TuStatusSignOffRejected,
		[EnumMember] TuStatusSignedOff
	}
}

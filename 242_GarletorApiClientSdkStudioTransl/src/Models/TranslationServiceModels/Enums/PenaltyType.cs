/*
 * Lists the penalty kinds a translation memory search can report or be set up with.
 * StringEnumConverter writes each member as its EnumMember text, so TagMismatch travels as
 * "tagMismatch" rather than 0. Penalty.PenaltyType uses this enum.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    /// <summary>
    /// What a penalty is given for.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PenaltyType
    {
        /// <summary>
        /// Members carry no explicit numbers, so each takes its position: TagMismatch is 0 and
        /// FilterMatch, the 27th, is 26. Inserting a member in the middle shifts the number of
        /// every member after it, which matters wherever the value is stored or cast to int.
        /// </summary>
        [EnumMember(Value = "tagMismatch")] TagMismatch,
        [EnumMember(Value = "memoryTagsDeleted")] MemoryTagsDeleted,
        [EnumMember(Value = "targetSegmentMismatch")] TargetSegmentMismatch,
        [EnumMember(Value = "filterPenalty")] FilterPenalty,
        [EnumMember(Value = "providerPenalty")] ProviderPenalty,
        [EnumMember(Value = "multipleTranslations")] MultipleTranslations,
        [EnumMember(Value = "autoLocalization")] AutoLocalization,
        [EnumMember(Value = "textReplacement")] TextReplacement,
        [EnumMember(Value = "alignment")] Alignment,
        [EnumMember(Value = "characterWidthDifference")] CharacterWidthDifference,
        /// <summary>
        /// The EnumMember strings are what goes over the wire. Renaming a C# member leaves the JSON
        /// alone, but changing an EnumMember value changes what is sent and accepted.
        /// </summary>
        [EnumMember(Value = "created")] Created,
        [EnumMember(Value = "notCreatedAutomatically")] NotCreatedAutomatically,
        [EnumMember(Value = "documentContext")] DocumentContext,
        [EnumMember(Value = "alignedContext")] AlignedContext,
        [EnumMember(Value = "translationOrigin")] TranslationOrigin,
        [EnumMember(Value = "fuzzyOrigin")] FuzzyOrigin,
        [EnumMember(Value = "notTheCurrentDefaultTranslation")] NotTheCurrentDefaultTranslation,
        [EnumMember(Value = "sourceWordsModified")] SourceWordsModified,
        [EnumMember(Value = "sourceCharsModified")] SourceCharsModified,
        [EnumMember(Value = "additionalWordsModified")] AdditionalWordsModified,
        [EnumMember(Value = "additionalCharsModified")] AdditionalCharsModified,
        [EnumMember(Value = "sourceCaseModified")] SourceCaseModified,
        [EnumMember(Value = "sourceWhitespaceModified")] SourceWhitespaceModified,
        [EnumMember(Value = "sourceCharSubstituted")] SourceCharSubstituted,
        [EnumMember(Value = "sourceCharsRetokenized")] SourceCharsRetokenized,
        [EnumMember(Value = "tagsModified")] TagsModified,
        /// <summary>
        /// Reading a string that matches neither an EnumMember value nor a member name makes
        /// StringEnumConverter throw a JsonSerializationException.
        /// </summary>
        [EnumMember(Value = "filterMatch")] FilterMatch
    }
}

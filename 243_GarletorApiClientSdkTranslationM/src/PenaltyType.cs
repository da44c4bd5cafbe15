/*
 * Defines a second, separate PenaltyType with eight members pinned to 0 through 7. Its EnumMember
 * text matches each name exactly, unlike the camelCase strings of the studio enum.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Kind of penalty applied to a translation memory result, sent by name.
    /// </summary>
    public enum PenaltyType
    {
        /// <summary>
        /// The type has no JsonConverter attribute, so the serializer settings in use decide
        /// whether the name or the number is sent.
        /// </summary>
        [EnumMember(Value = @"TagMismatch")]
        TagMismatch = 0,

        [EnumMember(Value = @"MemoryTagsDeleted")]
        MemoryTagsDeleted = 1,

        [EnumMember(Value = @"TargetSegmentMismatch")]
        TargetSegmentMismatch = 2,

        [EnumMember(Value = @"FilterPenalty")]
        FilterPenalty = 3,

        [EnumMember(Value = @"ProviderPenalty")]
        ProviderPenalty = 4,

        [EnumMember(Value = @"MultipleTranslations")]
        MultipleTranslations = 5,

        /// <summary>
        /// From here the numbers differ from the studio PenaltyType: TextReplacement is 6 here but
        /// 7 there, where 6 is AutoLocalization. Convert between the two by name, never by an
        /// integer cast.
        /// </summary>
        [EnumMember(Value = @"TextReplacement")]
        TextReplacement = 6,

        [EnumMember(Value = @"Alignment")]
        Alignment = 7,

    }
}

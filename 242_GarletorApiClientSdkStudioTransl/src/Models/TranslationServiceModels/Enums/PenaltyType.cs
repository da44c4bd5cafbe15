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
        [EnumMember(Value = "tagMismatch")] TagMismatch,
        [EnumMember(Value = "memoryTagsDeleted")] MemoryTagsDeleted,
        [EnumMember(Value = "targetSegmentMismatch")] TargetSegmentMismatch,
        [EnumMember(Value = "filterPenalty")] FilterPenalty,
        [EnumMember(Value = "providerPenalty")] ProviderPenalty,
        [EnumMember(Value = "multipleTranslations")] MultipleTranslations,
        [EnumMember(Value = "autoLocalization")] AutoLocalization,
        [EnumMember(Value = "textReplacement")] TextReplacement,
        [EnumMember(Value = "alignment")] Alignment,
        [EnumMember(Value = "characterWidthDifference")] CharacterWidthDifference
    }
}

/*
 * Names the kind of segmentation rules, and each member is written to and read from JSON as its
 * EnumMember string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.SegmentationRules.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SegmentationRulesType
    {
        /// <summary>
        /// Unknown gets value 0, so a field that is never assigned reads as Unknown.
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown,

        [EnumMember(Value = "SentenceBased")]
        SentenceBased,

        [EnumMember(Value = "ParagraphBased")]
        ParagraphBased
    }
}

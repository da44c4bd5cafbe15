/*
 * Uses the same three strings as the other ContextType; the type-level StringEnumConverter writes
 * and reads them.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.SegmentationRules
{
    /// <summary>
    /// Where an exception of a segmentation rule applies.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ContextType
    {
        /// <summary>
        /// Value 0, so a non-nullable ContextType that is never set, as in
        /// SegmentationContextRequest, is MatchingContext.
        /// </summary>
        [EnumMember(Value = "matchingContext")] MatchingContext,
        [EnumMember(Value = "notMatchingContext")] NotMatchingContext,
        [EnumMember(Value = "anyContext")] AnyContext
    }
}

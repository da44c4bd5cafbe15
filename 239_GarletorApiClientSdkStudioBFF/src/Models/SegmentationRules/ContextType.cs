/*
 * Lists the contexts a rule's context can apply in, serialized through the type-level
 * StringEnumConverter as the camel-case strings given in EnumMember.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
    /// <summary>
    /// Where a segmentation rule's context applies.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ContextType
    {
        /// <summary>
        /// The first member has value 0, so a non-nullable ContextType that is never set is
        /// MatchingContext.
        /// </summary>
        [EnumMember(Value = "matchingContext")]
        MatchingContext,
        [EnumMember(Value = "notMatchingContext")]
        NotMatchingContext,
        [EnumMember(Value = "anyContext")]
        AnyContext
    }
}

/*
 * Origin values for a translation result, each sent as its EnumMember string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OriginType
    {
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "TM")] TM,
        /// <summary>
        /// The wire text has parentheses, which an identifier cannot hold, so the C# name differs
        /// from the JSON string; the member's value is 2.
        /// </summary>
        [EnumMember(Value = "(deprecate)PLAIN")]
        _deprecate_PLAIN,
        [EnumMember(Value = "AUTO_LEARNED")] AUTO_LEARNED,

        [EnumMember(Value = "AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED")]
        AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED
    }
}

/*
 * Three search modes that Newtonsoft.Json reads and writes as strings rather than numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SearchTypeV2
    {
        /// <summary>
        /// The EnumMember value, not the member name, sets each JSON string, so renaming a member
        /// keeps its wire text.
        /// </summary>
        [EnumMember(Value = "NORMAL")]
        NORMAL,
        [EnumMember(Value = "FUZZY")]
        FUZZY,
        [EnumMember(Value = "FUZZY_TRI")]
        FUZZY_TRI
    }
}

/*
 * Search mode values are exchanged as EnumMember strings. The three aliases at the end reuse the
 * numbers 0 to 2 and add no new value.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationSettingSearchMode
    {
        [EnumMember(Value = "ExactSearch")] ExactSearch,
        [EnumMember(Value = "NormalSearch")] NormalSearch,
        [EnumMember(Value = "FullSearch")] FullSearch,
        /// <summary>Names the provider uses for the same modes.</summary>
        ExactMatches = ExactSearch,
        /// <summary>
        /// Equals NormalSearch (1).
        /// </summary>
        ExactMatchesAndInContext = NormalSearch,
        /// <summary>
        /// Equals FullSearch (2), so a switch cannot have separate cases for the alias and its
        /// target.
        /// </summary>
        RegularSearch = FullSearch
    }
}

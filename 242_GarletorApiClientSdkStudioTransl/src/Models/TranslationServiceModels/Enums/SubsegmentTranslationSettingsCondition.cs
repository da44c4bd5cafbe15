using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    /// <summary>
    ///     When it is allowed to perform subsegment searches.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SubsegmentTranslationSettingsCondition
    {
        /// <summary>
        ///     Always search in addition to the search of the full segment.
        /// </summary>
        [EnumMember(Value = "alwaysSearch")] AlwaysSearch = 0,

        /// <summary>
        ///     Search only if there is no exact match of the whole segment.
        /// </summary>
        [EnumMember(Value = "searchIfNoExactSegmentMatch")]
        SearchIfNoExactSegmentMatch = 1,
        /// <summary>Names the provider uses for the same conditions.</summary>
        None = AlwaysSearch,
        FilterOut = SearchIfNoExactSegmentMatch
    }
}

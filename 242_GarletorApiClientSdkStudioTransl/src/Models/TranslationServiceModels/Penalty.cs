/*
 * Pairs a penalty type with its points for a search request. Both are optional and left out of the
 * JSON when null.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// Penalty points given to results of a penalty type.
    /// </summary>
    public class Penalty
    {
        [JsonProperty("malus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Malus { get; set; }

        /// <summary>
        /// This is the Enums.PenaltyType with StringEnumConverter, so PenaltyType.TagMismatch is
        /// written as "tagMismatch".
        /// </summary>
        [JsonProperty("penaltyType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PenaltyType? PenaltyType { get; set; }
    }
}

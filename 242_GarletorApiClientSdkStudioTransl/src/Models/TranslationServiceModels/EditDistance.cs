/*
 * Describes, as read from a search response, how far a result's source is from the searched
 * segment. Every property uses DisallowNull, so a JSON null for any of them makes deserialization
 * throw, while an absent key leaves the CLR default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The edit distance between the source of a result and the searched segment, with its operations.
    /// </summary>
    public class EditDistance
    {
        [JsonProperty("distance", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Distance { get; set; }

        /// <summary>
        /// Left null when the response has no "items" key, so readers must check before iterating.
        /// </summary>
        [JsonProperty("items", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<EditDistanceItem> Items { get; set; }

        [JsonProperty("score", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Score { get; set; }

        /// <summary>
        /// Plain ints, so an absent count reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        [JsonProperty("sourceObjectCount", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int SourceObjectCount { get; set; }

        [JsonProperty("targetObjectCount", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int TargetObjectCount { get; set; }
    }
}

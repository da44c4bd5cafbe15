/*
 * Holds the statistics for one target language inside a quote request. Newtonsoft enforces the
 * Required.Always fields in both directions: a missing or null value throws on deserialization,
 * and a null value throws on serialization.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Analysis statistics and additional costs for one target language.
    /// </summary>
    public class LanguageStatistics
    {
        [JsonProperty("targetLanguage", Required = Required.Always)]
        public string TargetLanguage { get; set; }

        /// <summary>
        /// When null, the property is left out of the JSON.
        /// </summary>
        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCost> AdditionalCosts { get; set; }

        /// <summary>
        /// Starts as an empty collection, so a fresh instance serializes this required field as an
        /// empty array instead of failing.
        /// </summary>
        [JsonProperty("fileStatistics", Required = Required.Always)]
        public ICollection<AnalysisStatistics> FileStatistics { get; set; } = new Collection<AnalysisStatistics>();
    }
}

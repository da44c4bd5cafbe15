/*
 * Holds the prices of one source-to-target language direction as a JSON model that Newtonsoft.Json
 * reads and writes. Each match category has its own nullable price, so a field that is absent or
 * null stays null instead of becoming 0, and it is left out again on serialization. Fuzzy match
 * prices sit in a separate collection rather than in single fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Prices of one language direction, one for each match category.
    /// </summary>
    public class LanguageDirectionPricing
    {
        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

        /// <summary>
        /// StringEnumConverter writes the unit as the name of its UnitType member rather than its
        /// number, and reads that name back.
        /// </summary>
        [JsonProperty("pricingUnit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitType? PricingUnit { get; set; }

        /// <summary>
        /// A null price means the category has no value in the JSON, which is not the same as a
        /// price of 0; a 0 would be written out.
        /// </summary>
        [JsonProperty("new", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? New { get; set; }

        [JsonProperty("exactMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ExactMatch { get; set; }

        [JsonProperty("contextMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ContextMatch { get; set; }

        [JsonProperty("perfectMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? PerfectMatch { get; set; }

        [JsonProperty("repetition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Repetition { get; set; }

        [JsonProperty("machineTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? MachineTranslation { get; set; }

        [JsonProperty("fuzzyMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FuzzyMatchPricing> FuzzyMatches { get; set; }
    }
}

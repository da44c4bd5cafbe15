/*
 * Holds the prices for one source and target language pair. Price is a non-nullable decimal, while
 * the per-category rates are nullable doubles, so a rate that was never set is left out of the
 * JSON, but Price is always written, as 0 when unset. Two lists of FuzzyMatchPricing are read from
 * different keys.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    /// <summary>
    /// Prices of one language direction of a pricing model.
    /// </summary>
    public class LanguageDirectionPricing
    {
        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

        /// <summary>
        /// Non-nullable: written even when 0, and a missing key leaves it 0.
        /// </summary>
        [JsonProperty("price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Price { get; set; }

        /// <summary>
        /// Filled from "fuzzyMatchPricing"; FuzzyMatches below holds the same element type from
        /// "fuzzyMatches", and the class does not copy entries between the two lists.
        /// </summary>
        [JsonProperty("fuzzyMatchPricing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<FuzzyMatchPricing> FuzzyMatchPricing { get; set; }

        /// <summary>
        /// The property-level StringEnumConverter writes the unit as a string rather than a number;
        /// a null unit is omitted.
        /// </summary>
        [JsonProperty("pricingUnit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitType? PricingUnit { get; set; }

        /// <summary>
        /// Each rate from here to MachineTranslation is nullable: null stays distinct from 0 and is
        /// not written.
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

        /// <summary>
        /// A second list of the same type as FuzzyMatchPricing above, under its own key.
        /// </summary>
        [JsonProperty("fuzzyMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<FuzzyMatchPricing> FuzzyMatches { get; set; }
    }
}

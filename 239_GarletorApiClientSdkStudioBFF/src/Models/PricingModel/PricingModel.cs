/*
 * Reads a whole pricing model: its identity, currency and folder location, then three lists
 * holding the fuzzy match categories, one LanguageDirectionPricing per language pair, and
 * additional costs. A null list is left out when written, and an empty list is sent as [].
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    /// <summary>
    /// A pricing model of the account: rates by fuzzy match category for each language direction.
    /// </summary>
    public class PricingModel
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// The only currency field in these pricing models; the per-direction prices carry no
        /// currency of their own.
        /// </summary>
        [JsonProperty("currencyCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CurrencyCode { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        [JsonProperty("fuzzyMatchCategories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<FuzzyMatchCategory> FuzzyMatchCategories { get; set; }

        /// <summary>
        /// The property shares its name with its element type LanguageDirectionPricing; its JSON
        /// key is "languageDirectionPricing".
        /// </summary>
        [JsonProperty("languageDirectionPricing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<LanguageDirectionPricing> LanguageDirectionPricing { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<AdditionalCost> AdditionalCosts { get; set; }
    }
}

/*
 * The body sent to create or update a pricing model. Name, currency code, language direction
 * pricing, and fuzzy match categories are Required.Always, so serializing with any of them null
 * throws. Every other property is omitted from the JSON when null. The two required collections
 * start empty, which lets a new instance serialize once only the name and currency code are set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Data sent to create or update a pricing model.
    /// </summary>
    public class PricingModelRequest
    {
        /// <summary>
        /// Optional. An update also receives the pricing model id as a separate argument.
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("currencyCode", Required = Required.Always)]
        public string CurrencyCode { get; set; }

        [JsonProperty("discounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Discount> Discounts { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCost> AdditionalCosts { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Nested Owner also requires both its id and type whenever this property is set.
        /// </summary>
        [JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Owner Owner { get; set; }

        /// <summary>
        /// Starts empty rather than null, which keeps this required field serializable by default.
        /// </summary>
        [JsonProperty("languageDirectionPricing", Required = Required.Always)]
        public ICollection<LanguageDirectionPricing> LanguageDirectionPricing { get; set; } = new Collection<LanguageDirectionPricing>();

        [JsonProperty("fuzzyMatchCategories", Required = Required.Always)]
        public ICollection<FuzzyMatchCategory> FuzzyMatchCategories { get; set; } = new Collection<FuzzyMatchCategory>();
    }
}

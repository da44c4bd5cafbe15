/*
 * The pricing model as the service returns it. Every property is optional and nullable, with no
 * defaults, so a missing collection deserializes as null rather than as an empty list. Callers
 * must null-check before iterating. It shares the pricing fields of PricingModelRequest and adds
 * permissions and a location path.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Pricing model as returned by the service.
    /// </summary>
    public class PricingModelResponse
    {
        /// <summary>
        /// May be null if the JSON omits it; nothing here requires an id.
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("currencyCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Null when absent, unlike the request type, which always starts with an empty collection.
        /// </summary>
        [JsonProperty("languageDirectionPricing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirectionPricing> LanguageDirectionPricing { get; set; }

        [JsonProperty("discounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Discount> Discounts { get; set; }

        [JsonProperty("fuzzyMatchCategories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FuzzyMatchCategory> FuzzyMatchCategories { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCost> AdditionalCosts { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Permissions are plain strings and are not parsed into a typed set.
        /// </summary>
        [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        /// <summary>
        /// A sequence of location entries, each of which can name its parent through
        /// ParentLocationId.
        /// </summary>
        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ResourceLocationResponse> Path { get; set; }
    }
}

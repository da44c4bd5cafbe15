/*
 * A quote as returned by the service. Every property is optional and nullable. The items are
 * per-language lines, and each line holds translation items. Because those line types inherit the
 * required name from QuoteItemRequest, one nameless item makes the whole quote fail to
 * deserialize. Language costs, additional costs, and discounts are kept as separate lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Quote as returned by the service.
    /// </summary>
    public class QuoteResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Stored as a nullable double. Null means the JSON had no total; it does not mean zero.
        /// </summary>
        [JsonProperty("totalAmount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalAmount { get; set; }

        [JsonProperty("currencyCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CurrencyCode { get; set; }

        [JsonProperty("summary", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public QuoteSummary Summary { get; set; }

        /// <summary>
        /// Each element is a LanguagePairItemResponse with a target language and its translation
        /// items.
        /// </summary>
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguagePairItemResponse> Items { get; set; }

        [JsonProperty("languageCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageAdditionalCostItemResponse> LanguageCosts { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCostItemResponse> AdditionalCosts { get; set; }

        [JsonProperty("discounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DiscountItemResponse> Discounts { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Plain permission strings, the same shape as on PricingModelResponse.
        /// </summary>
        [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ResourceLocationResponse> Path { get; set; }
    }
}

/*
 * The body sent to create or update a quote. It names the pricing model to apply and the source
 * language, and it carries per-target-language statistics. Those three fields are required, and
 * serializing with any of them null throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Data sent to create or update a quote.
    /// </summary>
    public class QuoteRequest
    {
        /// <summary>
        /// The id of the pricing model whose rates are applied to the quote.
        /// </summary>
        [JsonProperty("pricingModelId", Required = Required.Always)]
        public string PricingModelId { get; set; }

        [JsonProperty("companyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyName { get; set; }

        [JsonProperty("sourceLanguage", Required = Required.Always)]
        public string SourceLanguage { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCost> AdditionalCosts { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Starts empty. Each entry must in turn carry its own target language and file statistics.
        /// </summary>
        [JsonProperty("languageStatistics", Required = Required.Always)]
        public ICollection<LanguageStatistics> LanguageStatistics { get; set; } = new Collection<LanguageStatistics>();
    }
}

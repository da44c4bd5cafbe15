/*
 * Holds only the costs and discounts for a quote, each as an optional list that is left out of the
 * JSON when null. None of the fields are required, so an empty instance serializes to an empty
 * object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Costs and discounts sent to update a quote.
    /// </summary>
    public class UpdateQuoteRequest
    {
        [JsonProperty("languageCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageAdditionalCostItemRequest> LanguageCosts { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCostItemRequest> AdditionalCosts { get; set; }

        [JsonProperty("discounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DiscountItemRequest> Discounts { get; set; }
    }
}

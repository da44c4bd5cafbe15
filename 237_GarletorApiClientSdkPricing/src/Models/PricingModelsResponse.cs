/*
 * A page of pricing models returned by the listing. Both the items and the count are optional, so
 * either may be null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Page of pricing models.
    /// </summary>
    public class PricingModelsResponse
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<PricingModelResponse> Items { get; set; }

        /// <summary>
        /// A nullable int, so an absent count stays null rather than becoming 0.
        /// </summary>
        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }
    }
}

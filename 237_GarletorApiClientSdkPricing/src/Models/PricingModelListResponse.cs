/*
 * A count and list of pricing models, both required. Items starts empty, and Count is set
 * independently of how many items there are.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// List of pricing models with their count.
    /// </summary>
    public class PricingModelListResponse
    {
        /// <summary>
        /// Unlike PricingModelsResponse, the count here is a non-nullable int, and the JSON must
        /// supply it.
        /// </summary>
        [JsonProperty("count", Required = Required.Always)]
        public int Count { get; set; }

        [JsonProperty("items", Required = Required.Always)]
        public ICollection<PricingModelResponse> Items { get; set; } = new Collection<PricingModelResponse>();
    }
}

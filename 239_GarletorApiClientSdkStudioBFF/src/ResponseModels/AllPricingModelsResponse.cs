using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about All Pricing Models for a specific account
    /// </summary>
    public class AllPricingModelsResponse
    {
        /// <summary>
        /// Pricing models of the account; when the list is null the key is omitted rather than
        /// written as null.
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<PricingModel> Items { get; set; }

        /// <summary>
        /// The key here is "itemCount", not "itemsCount" as in most other list responses, so the
        /// two must not be aligned blindly.
        /// </summary>
        [JsonProperty("itemCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? ItemCount { get; set; }
    }
}

/*
 * Base quote item with an optional Guid id, a required name, and an optional count. All item
 * response types derive from it.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Basic quote item.
    /// </summary>
    public class QuoteItemRequest
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Required.Always is inherited by every derived response item, so deserializing an item
        /// without a name throws.
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }
    }
}

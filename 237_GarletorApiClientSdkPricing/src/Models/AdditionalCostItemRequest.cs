/*
 * Adds a cost type and a rate to the fields inherited from QuoteItemRequest. Both are nullable and
 * left out of the JSON when unset.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// An additional cost line of a quote.
    /// </summary>
    public class AdditionalCostItemRequest : QuoteItemRequest
    {
        /// <summary>
        /// Written as the enum member name.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AdditionalCostType? Type { get; set; }

        [JsonProperty("rate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Rate { get; set; }
    }
}

/*
 * Response form of a discount line: QuoteItemResponse plus a value and a value type, each left out
 * when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// A discount line of a quote.
    /// </summary>
    public class DiscountItemResponse : QuoteItemResponse
    {
        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Value { get; set; }

        /// <summary>
        /// Kept as a string, matching DiscountItemRequest.
        /// </summary>
        [JsonProperty("valueType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ValueType { get; set; }
    }
}

/*
 * A named discount with a nullable numeric value. Type and ValueType are free strings rather than
 * enums, unlike the types in AdditionalCost, so any value the service sends is kept.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// A discount of a pricing model.
    /// </summary>
    public class Discount
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Value is a double, so fractional amounts fit; a null is left out.
        /// </summary>
        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Value { get; set; }

        [JsonProperty("valueType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ValueType { get; set; }
    }
}

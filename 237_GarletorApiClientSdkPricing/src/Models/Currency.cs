/*
 * Code, name and symbol of a currency, all strings that are dropped from the JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// A currency the pricing service can price in.
    /// </summary>
    public class Currency
    {
        /// <summary>
        /// Nothing here checks the form of the code; any string passes through.
        /// </summary>
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("symbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Symbol { get; set; }
    }
}

/*
 * Adds an optional total and running total to the base quote item. Both are doubles, so the
 * amounts use binary floating point rather than decimal.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Quote item with its totals.
    /// </summary>
    public class QuoteItemResponse : QuoteItemRequest
    {
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Total { get; set; }

        [JsonProperty("runningTotal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? RunningTotal { get; set; }
    }
}

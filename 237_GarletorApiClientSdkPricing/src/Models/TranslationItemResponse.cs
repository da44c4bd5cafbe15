using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Translation line of a quote with its rate.
    /// </summary>
    public class TranslationItemResponse : QuoteItemResponse
    {
        /// <summary>
        /// Only this subtype carries a rate; other quote items share the base totals only.
        /// </summary>
        [JsonProperty("rate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Rate { get; set; }
    }
}

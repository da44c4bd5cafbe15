/*
 * A page of quotes from the listing. The items and count are both optional, and a null count means
 * the JSON omitted it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Page of quotes.
    /// </summary>
    public class QuoteListResponse
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<QuoteResponse> Items { get; set; }

        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }
    }
}

/*
 * Holds price details as an untyped dictionary under pricesDetails, so keys and values are read as
 * plain objects.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class ViewProjectPrices
    {
        [JsonProperty(PropertyName = "pricesDetails")]
        public IDictionary PricesDetails { get; set; }
    }
}

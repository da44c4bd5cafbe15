/*
 * The result of the v3 engine listing: the engine items and the reported item count. Both stay
 * null when the response omits them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class TranslationEnginesResponseV3
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationEngineResponseV3> Items { get; set; }
        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ItemCount { get; set; }
    }
}

/*
 * The glossary list returned by the v3 glossaries request, holding the items and the item count
 * the response reports; each stays null when the response omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class GlossariesResponseV3
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Glossary> Items { get; set; }
        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ItemCount { get; set; }
    }
}

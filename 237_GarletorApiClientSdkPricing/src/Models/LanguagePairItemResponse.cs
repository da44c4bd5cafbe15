using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Quote line for one target language with its translation items.
    /// </summary>
    public class LanguagePairItemResponse : QuoteItemResponse
    {
        /// <summary>
        /// Omitted from the JSON when null; the inherited name, count and totals describe this
        /// language line.
        /// </summary>
        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

        /// <summary>
        /// Each entry repeats the item shape with its own rate, so totals appear at both levels.
        /// </summary>
        [JsonProperty("translationItems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationItemResponse> TranslationItems { get; set; }
    }
}

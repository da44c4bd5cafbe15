/*
 * Wraps the list of currency formats; a null list is left out of the JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class CurrencyRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public List<CurrencyFormat> CurrencyFormats { get; set; }
    }
}

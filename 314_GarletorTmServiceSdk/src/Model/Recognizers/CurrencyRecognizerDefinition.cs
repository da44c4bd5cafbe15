/*
 * Carries the list of currency formats for a currency recognizer, written to JSON even when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class CurrencyRecognizerDefinition
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<CurrencyFormat> CurrencyFormats { get; set; }
    }
}

/*
 * Describes one currency format: a symbol, a category, where the symbol may sit and which
 * separators apply. Every property is written to JSON even when null or default.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    public class CurrencyFormat
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string Symbol { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string Category { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<CurrencySymbolPosition> CurrencySymbolPositions { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<char> Separators { get; set; }
    }
}

/*
 * One currency format for a recognizer, made of a symbol, a category, symbol positions and
 * separators. Every property is written as null rather than omitted when unset, and each char in
 * Separators is written as a one-character JSON string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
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

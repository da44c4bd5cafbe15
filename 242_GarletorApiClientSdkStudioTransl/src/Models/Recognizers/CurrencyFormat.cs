/*
 * Describes one currency format; CurrencyRecognizerDefinition holds a list of these. Each property
 * goes through Newtonsoft.Json with default values written but null values omitted, so an unset
 * list or string is absent from the JSON rather than null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    public class CurrencyFormat
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string Symbol { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public string Category { get; set; }

        /// <summary>
        /// StringEnumConverter writes each position as its enum member name instead of its number,
        /// and reads names back.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public List<CurrencySymbolPosition> CurrencySymbolPositions { get; set; }

        /// <summary>
        /// Newtonsoft.Json writes each char as a one-character JSON string.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public List<char> Separators { get; set; }
    }
}

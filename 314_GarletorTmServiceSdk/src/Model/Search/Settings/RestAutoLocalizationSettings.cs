/*
 * Sets how auto-localization treats dates, times, units, numbers and currency during a search.
 * Most properties carry JSON attributes that write them even when null or default, so an unset
 * option appears in the request as null or false rather than being left out. Enum-valued options
 * are written as their names through StringEnumConverter instead of as numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    public class RestAutoLocalizationSettings
    {
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string LongDatePattern { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string ShortDatePattern { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string LongTimePattern { get; set; }

        /// <summary>
        /// When this is null it is written as JSON null; otherwise the enum member's name is
        /// written.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestUnitSeparationMode? UnitSeparationMode { get; set; }

        /// <summary>
        /// Json.NET writes a char as a one-character string, and writes null when no separator is
        /// set.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public char? UnitSeparator { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string ShortTimePattern { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestLocalizationParametersSource? LocalizationParametersSource { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestBuiltinRecognizers? DisabledRecognizers { get; set; }

        /// <summary>
        /// The four separator strings and the symbol position force only null values to be written.
        /// Their default-value handling follows the serializer's settings.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string NumberGroupSeparator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string NumberDecimalSeparator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string CurrencyGroupSeparator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string CurrencyDecimalSeparator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestCurrencySymbolPosition? CurrencySymbolPosition { get; set; }

        /// <summary>
        /// These flags are written even when false, so the receiver always gets an explicit value.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatDateTimeUniformly { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatNumberSeparatorsUniformly { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatCurrencySeparatorsUniformly { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatCurrencyPositionUniformly { get; set; }
    }
}

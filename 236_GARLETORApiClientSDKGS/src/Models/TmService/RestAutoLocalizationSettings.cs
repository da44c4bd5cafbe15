/*
 * Holds auto-localization options carried by search settings: date and time patterns, unit
 * separation, number and currency separators, currency symbol position, disabled built-in
 * recognizers and four flags for uniform formatting. Every property has a JsonProperty attribute
 * with NullValueHandling.Include, so unset values are written as explicit nulls instead of being
 * dropped by serializer-wide settings. Enum properties go through StringEnumConverter and are sent
 * as member names rather than integers.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class RestAutoLocalizationSettings
    {
        /// <summary>
        /// ReferenceLoopHandling.Error makes a reference loop throw. DefaultValueHandling.Include
        /// writes default values even when the serializer is set to ignore defaults.
        /// NullValueHandling.Include writes null as a JSON null. The same three settings repeat on
        /// most properties below.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string LongDatePattern { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string ShortDatePattern { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string LongTimePattern { get; set; }

        /// <summary>
        /// Nullable enum: null is written as null, and any set value is written as its member name.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestUnitSeparationMode? UnitSeparationMode { get; set; }

        /// <summary>
        /// Json.NET writes a char as a one-character string, and a null value stays an explicit
        /// null.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public char? UnitSeparator { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string ShortTimePattern { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestLocalizationParametersSource? LocalizationParametersSource { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestBuiltinRecognizers? DisabledRecognizers { get; set; }

        /// <summary>
        /// These four separators and CurrencySymbolPosition set only null handling, so they take
        /// default-value handling from the serializer settings.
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
        /// DefaultValueHandling.Include matters for these four bools because false is their default
        /// value: FormatDateTimeUniformly = false is still sent as false rather than left out when
        /// the serializer ignores defaults.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatDateTimeUniformly { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatNumberSeparatorsUniformly { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatCurrencySeparatorsUniformly { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error,
            DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public bool FormatCurrencyPositionUniformly { get; set; }
    }
}

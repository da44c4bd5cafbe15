using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Adding automatic localization settings.</summary>
    public class AutoLocalizationSettings
    {
        /// <summary>Defines the DateTimeFormatInfo.LongDatePattern property to use when parsing a string that contains a long date value. Uses the invariant culture if no value is set.</summary>
        [JsonProperty("longDatePattern", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LongDatePattern { get; set; }

        /// <summary>Defines the DateTimeFormatInfo.ShortDatePattern property to use when parsing a string that contains a short date value. Uses the invariant culture if no value is set.</summary>
        [JsonProperty("shortDatePattern", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ShortDatePattern { get; set; }

        /// <summary>Defines the DateTimeFormatInfo.LongTimePattern property to use when parsing a string that contains a long time value. Uses the invariant culture if no value is set.</summary>
        [JsonProperty("longTimePattern", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LongTimePattern { get; set; }

        /// <summary>Defines the DateTimeFormatInfo.UnitSeparationMode property to use when parsing a string that contains a short date or long date value. Can be ShortDate or LongDate. If neither is set or set to None, a combination of the long date, short date and whitespace will be used as a date string unit separator.</summary>
        [JsonProperty("unitSeparationMode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitSeparationMode { get; set; }

        /// <summary>Defines the DateTimeFormatInfo.UnitSeparator property to use when parsing a string that contains a long date or a long time value. Uses the invariant culture if no value is set.</summary>
        [JsonProperty("unitSeparator", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitSeparator { get; set; }

        /// <summary>Defines the DateTimeFormatInfo.ShortTimePattern property to use when parsing a string that contains a short time value. Uses the invariant culture if no value is set.</summary>
        [JsonProperty("shortTimePattern", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ShortTimePattern { get; set; }

        /// <summary>Defines the location of localization parameters values. Can be InlinedInApplicationLanguage.</summary>
        [JsonProperty("localizationParametersSource", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LocalizationParametersSource { get; set; }

        /// <summary>Provides a way to disable built-in recognizers. Specify the name of the built-in recognizer in the value.</summary>
        [JsonProperty("disabledRecognizers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DisabledRecognizers { get; set; }
    }
}

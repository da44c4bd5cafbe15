/*
 * Holds localization options as plain strings: long and short date and time patterns, a unit
 * separation mode and separator, the source of the localization parameters, and disabled
 * recognizers. Nothing is parsed or checked on the client, so each string passes into the JSON
 * unchanged, and unset members are left out.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AutoLocalizationSettings
    {
        [JsonProperty("longDatePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LongDatePattern { get; set; }

        [JsonProperty("shortDatePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ShortDatePattern { get; set; }

        [JsonProperty("longTimePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LongTimePattern { get; set; }

        /// <summary>
        /// The mode is a free string rather than an enum, so no client-side check limits it to
        /// known values.
        /// </summary>
        [JsonProperty("unitSeparationMode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitSeparationMode { get; set; }

        [JsonProperty("unitSeparator", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitSeparator { get; set; }

        [JsonProperty("shortTimePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ShortTimePattern { get; set; }

        [JsonProperty("localizationParametersSource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LocalizationParametersSource { get; set; }

        /// <summary>
        /// This is a single string rather than a collection, so any format for listing several
        /// recognizers is up to the caller.
        /// </summary>
        [JsonProperty("disabledRecognizers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DisabledRecognizers { get; set; }
    }
}

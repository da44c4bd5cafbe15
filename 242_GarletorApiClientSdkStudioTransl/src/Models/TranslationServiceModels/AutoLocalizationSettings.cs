/*
 * Holds the date, time and unit formats and the recognizer switches for auto-localization as
 * optional JSON strings. A property left null is dropped from the output, and a missing key reads
 * back as null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The date, time and unit formats used to localize recognized values, and the recognizers turned off.
    /// </summary>
    public class AutoLocalizationSettings
    {
        /// <summary>
        /// Patterns pass through as plain text, and nothing here checks them against a date or time
        /// format syntax.
        /// </summary>
        [JsonProperty("longDatePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LongDatePattern { get; set; }

        [JsonProperty("shortDatePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ShortDatePattern { get; set; }

        [JsonProperty("longTimePattern", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LongTimePattern { get; set; }

        /// <summary>
        /// UnitSeparationMode and UnitSeparator are both free strings, so the type does not make
        /// them fit together.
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
        /// A single string rather than a RecognizersOption value, so no enum conversion or flag
        /// check happens on write or read.
        /// </summary>
        [JsonProperty("disabledRecognizers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DisabledRecognizers { get; set; }
    }
}

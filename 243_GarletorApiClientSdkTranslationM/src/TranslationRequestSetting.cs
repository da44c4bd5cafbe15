/*
 * Holds request-wide settings: analysis, terminology and TranslationSetting options, plus a
 * preference value, an output format, a boolean mask and a free-form system object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationRequestSetting 
    {
        [JsonProperty("analysis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettings Analysis { get; set; }

        [JsonProperty("favour", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TranslationRequestSettingFavour? Favour { get; set; } = TranslationRequestSettingFavour.ALL;

        [JsonProperty("mask", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<bool> Mask { get; set; }

        [JsonProperty("outputFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TranslationRequestSettingOutputFormat? OutputFormat { get; set; } = TranslationRequestSettingOutputFormat.JsonBcm;

        [JsonProperty("terminology", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TerminologySetting Terminology { get; set; }

        [JsonProperty("translation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationSetting Translation { get; set; }

        [JsonProperty("system", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object System { get; set; }
    }
}

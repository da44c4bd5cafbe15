/*
 * Options that request an analysis: whether to compute it, which type and which unit. Every member
 * is nullable, so anything left unset is omitted from the JSON rather than sent as null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AnalysisSettings
    {
        /// <summary>
        /// Null and false differ here: null leaves the field out entirely, while false sends it
        /// explicitly.
        /// </summary>
        [JsonProperty("compute", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Compute { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AnalysisSettingsType? Type { get; set; }

        [JsonProperty("unit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AnalysisSettingsUnit? Unit { get; set; }
    }
}

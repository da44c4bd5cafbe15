/*
 * Holds three optional lookup limits; each is nullable, so any left null is omitted from the
 * request JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    /// Translation lookup settings of a translation request.
    /// </summary>
    public class TranslationSetting
    {
        /// <summary>
        /// No range check here; whatever int is set is sent.
        /// </summary>
        [JsonProperty("minScore", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinScore { get; set; }

        [JsonProperty("maxResults", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MaxResults { get; set; }

        /// <summary>
        /// Nullable enum: null leaves the search mode out of the request entirely.
        /// </summary>
        [JsonProperty("searchMode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationSettingSearchMode? SearchMode { get; set; }
    }
}

/*
 * Describes a translation memory import as returned by the service: a status string, an id, the
 * translation memory id and the TmImportSettings used.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.TranslationMemory
{
    public class TmImportSettingResponse
    {
        /// <summary>
        /// Kept as a string, so status values of any spelling deserialize without error.
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("translationMemoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationMemoryId { get; set; }

        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TmImportSettings Settings { get; set; }
    }
}

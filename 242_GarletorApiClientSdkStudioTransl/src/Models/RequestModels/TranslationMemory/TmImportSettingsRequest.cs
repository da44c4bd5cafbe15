using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory
{
    /// <summary>
    /// The request part of a translation memory import: the memory imported into, the file sent
    /// beside it, the language direction (culture names in lower case) and the import settings.
    /// </summary>
    public class TmImportSettingsRequest
    {
        [JsonProperty("tmId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TmId { get; set; }

        [JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }

        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TmImportSettings Settings { get; set; }
    }
}

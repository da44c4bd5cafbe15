using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// Source and target language of a request or a response.
    /// </summary>
    public class LanguagePair
    {
        [JsonProperty("source", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Source { get; set; }

        [JsonProperty("target", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Target { get; set; }
    }
}

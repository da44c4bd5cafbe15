/*
 * Wraps the single engine returned by the v1 details requests, found under the "translationEngine"
 * key.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class TranslationEngineResponse
    {
        [JsonProperty("translationEngine", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationEngine TranslationEngine { get; set; }
    }
}

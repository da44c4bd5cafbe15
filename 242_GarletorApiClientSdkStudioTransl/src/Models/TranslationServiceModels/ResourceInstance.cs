/*
 * Names one resource a translation request uses, with its type, system and optional settings.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A translation resource of a request: its identifier, type, system and settings.
    /// </summary>
    public class ResourceInstance
    {
        [JsonProperty("systemId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }

        /// <summary>
        /// Required.Always: JSON with no "resourceId", or with null there, fails deserialization
        /// with a JsonSerializationException.
        /// </summary>
        [JsonProperty("resourceId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }

        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ResourceInstanceSettings Settings { get; set; }

        /// <summary>
        /// Also Always-required, and not nullable, so a Type that was never set still holds the
        /// enum's zero value and is not reported as missing.
        /// </summary>
        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public ResourceInstanceType Type { get; set; }
    }
}

/*
 * Groups what a translation should use: resource instances, request settings and a translation
 * profile id. TranslationRequest carries it as Definition.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationDefinition 
    {
        /// <summary>
        /// Starts as an empty collection so callers can add to it directly, and an untouched
        /// instance serializes it as an empty array.
        /// </summary>
        [JsonProperty("resources", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ResourceInstance> Resources { get; set; } = new Collection<ResourceInstance>();

        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationRequestSetting Settings { get; set; }

        [JsonProperty("translationProfileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationProfileId { get; set; }
    }
}

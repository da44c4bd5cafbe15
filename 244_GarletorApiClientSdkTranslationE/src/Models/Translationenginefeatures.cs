/*
 * Feature flags for a v3 engine item. Each flag is a nullable bool, so a flag that the response
 * leaves out or sets to null reads as null instead of false.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class Translationenginefeatures
    {
        [JsonProperty("updateEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? UpdateEnabled { get; set; }
        [JsonProperty("selfTrained", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? SelfTrained { get; set; }
        [JsonProperty("trustScoreEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? TrustScoreEnabled { get; set; }
    }
}

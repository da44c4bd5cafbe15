/*
 * Feature flags of a single translation engine, read from its "features" JSON object. Each flag is
 * a plain bool, so a missing or null value leaves it false.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class Features
    {
        [JsonProperty("updatedEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool UpdatedEnabled { get; set; }
        [JsonProperty("selfTrained", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool SelfTrained { get; set; }
        [JsonProperty("trustScoreEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool TrustScoreEnabled { get; set; }
    }
}

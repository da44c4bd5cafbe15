/*
 * Describes one proposed translation in the version-one response. It pairs provider details and a
 * resource id with statistics and loosely typed source, proposal and insight values.
 * TranslationResponse holds a collection of these, and each one's Statistics points to a
 * TranslationStatistics.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class Translation 
    {
        [JsonProperty("capabilityProviderName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CapabilityProviderName { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft.Json fills it with whatever token the JSON holds, such as
        /// a JObject for an object, and callers must inspect or convert it themselves.
        /// </summary>
        [JsonProperty("insights", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Insights { get; set; }

        [JsonProperty("originType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TranslationOriginType? OriginType { get; set; }

        [JsonProperty("providerType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TranslationProviderType? ProviderType { get; set; }

        [JsonProperty("resourceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }

        [JsonProperty("source", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Source { get; set; }

        [JsonProperty("statistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationStatistics Statistics { get; set; }

        [JsonProperty("translationProposal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object TranslationProposal { get; set; }
    }
}

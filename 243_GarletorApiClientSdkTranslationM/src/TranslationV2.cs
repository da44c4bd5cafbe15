/*
 * One proposal in a version-two result: origin, insights, statistics and the proposal as
 * TaggedContent. It also keeps older members under keys that carry a parenthesised prefix.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationV2 
    {
        [JsonProperty("origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OriginSystem Origin { get; set; }

        /// <summary>
        /// Required.Always, so a proposal whose insights key is missing or null fails to
        /// deserialize.
        /// </summary>
        [JsonProperty("insights", Required = Required.Always)]
        public object Insights { get; set; }

        /// <summary>
        /// Lacks NullValueHandling.Ignore, so under default serializer settings a null value is
        /// written as a JSON null instead of being omitted.
        /// </summary>
        [JsonProperty("statistics", Required = Required.Default)]
        public TranslationStatistics Statistics { get; set; }

        /// <summary>
        /// Starts as an empty TaggedContent, but a JSON null replaces it with null because nulls
        /// are not ignored on this member.
        /// </summary>
        [JsonProperty("translationProposal", Required = Required.Default)]
        public TaggedContent TranslationProposal { get; set; } = new TaggedContent();

        /// <summary>
        /// Non-nullable enum, so a missing key leaves the enum's default value.
        /// </summary>
        [JsonProperty("(deprecated)originType", Required = Required.Default)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OriginType OriginType { get; set; }

        [JsonProperty("(deprecate) resourceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string _resourceId { get; set; }

        [JsonProperty("(deprecate) providerType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ProviderType? _providerType { get; set; }

        [JsonProperty("(deprecate) capabilityProviderName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string _capabilityProviderName { get; set; }
    }
}

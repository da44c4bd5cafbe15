using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
    /// <summary>
    /// A grant of access to a termbase template: who (a user or group) may do what.
    /// </summary>
    public class AccessGrant
    {
        [JsonProperty("principalId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PrincipalId { get; set; }

        [JsonProperty("principalType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PrincipalType { get; set; }

        [JsonProperty("permission", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Permission { get; set; }
    }
}

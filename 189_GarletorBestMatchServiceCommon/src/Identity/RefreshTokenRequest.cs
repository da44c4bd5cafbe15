/*
 * Body of a refresh-token request sent as refresh_token, client_id, grant_type and scope;
 * GrandType is the property mapped to grant_type.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Common.Identity
{
    public class RefreshTokenRequest
    {
        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

        [JsonProperty(PropertyName = "grant_type")]
        public string GrandType { get; set; }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; set; }
    }
}

/*
 * Request body for an OAuth 2.0 refresh-token grant, with the token, client id, grant type and
 * scope under their snake_case JSON names.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity
{
    internal class RefreshTokenRequest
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

/*
 * Binds an OAuth 2.0 token reply's access, refresh, id and type fields; by Json.NET's default
 * settings, other JSON fields are ignored.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity
{
    public class AccessTokenResponse
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "id_token")]
        public string IdToken { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
    }
}

/*
 * Binds a refresh reply's new access token and type, plus expires_in, which OAuth 2.0 gives in
 * seconds.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity
{
    internal class RefreshTokenResponse
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "expires_in")]
        public double ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
    }
}

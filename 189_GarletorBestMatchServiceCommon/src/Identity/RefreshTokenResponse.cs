/*
 * Reply to a token refresh: the new access token, its lifetime read from expires_in as a double,
 * and the token type.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Common.Identity
{
    public class RefreshTokenResponse
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "expires_in")]
        public double ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
    }
}

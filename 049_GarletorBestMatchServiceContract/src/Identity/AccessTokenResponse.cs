/*
 * Receives the tokens returned by a token exchange, with each property read from its snake_case
 * JSON key. Keys absent from the response leave the property null.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Identity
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

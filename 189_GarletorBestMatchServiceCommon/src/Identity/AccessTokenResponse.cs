/*
 * Token endpoint reply mapped by Json.NET from access_token, refresh_token, id_token and
 * token_type; no expiry field is read.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Common.Identity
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

/*
 * Holds the client credentials and the refresh token sent to revoke that token.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Identity
{
    public class RevokeRefreshTokenRequest
    {
        [JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

        /// <summary>
        /// The C# name is RefreshToken, but the JSON key is the generic token.
        /// </summary>
        [JsonProperty(PropertyName = "token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "client_secret")]
        public string ClientSecret { get; set; }
    }
}

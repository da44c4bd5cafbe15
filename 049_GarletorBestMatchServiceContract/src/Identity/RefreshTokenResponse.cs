/*
 * Receives the result of a refresh: a new access token, its type and its lifetime.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Identity
{
    public class RefreshTokenResponse
    {

        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// A double, so fractional values parse; a missing expires_in leaves it at 0.
        /// </summary>
        [JsonProperty(PropertyName = "expires_in")]
        public double ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
    }
}

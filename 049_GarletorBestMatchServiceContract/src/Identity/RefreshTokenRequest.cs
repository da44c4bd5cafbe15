/*
 * Holds the fields for trading a refresh token for a new access token, serialized under snake_case
 * names. Unset strings still go out as JSON null under default settings.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Identity
{
    public class RefreshTokenRequest
    {

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }
        
        /// <summary>
        /// Set as GrandType in C#, written as grant_type.
        /// </summary>
        [JsonProperty(PropertyName = "grant_type")]
        public string GrandType { get; set; }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; set; }
    }
}

/*
 * Body that revokes a refresh token; the RefreshToken property is sent under the JSON name token,
 * next to client_id and client_secret.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.BestMatchService.Common.Identity
{
    public class RevokeRefreshTokenRequest
    {
        [JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

        [JsonProperty(PropertyName = "token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "client_secret")]
        public string ClientSecret { get; set; }
    }
}

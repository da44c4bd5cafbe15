/*
 * Body of the token revocation call, with OAuth field names; RemoteUserServiceClient sets only
 * client id and token, so client_secret stays null.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity;

internal class RevokeRefreshTokenRequest
{
    [JsonProperty(PropertyName = "client_id")]
    public string ClientId { get; set; }

    [JsonProperty(PropertyName = "token")]
    public string RefreshToken { get; set; }

    [JsonProperty(PropertyName = "client_secret")]
    public string ClientSecret { get; set; }
}

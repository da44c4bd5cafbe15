using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Inherits message, expirationDate and landingUrl from the request. Redeem URL, token and
    /// status are marked Always, so deserializing a response that lacks any of them throws.
    /// </summary>
    public class AccountUserInvitationResponse : AccountUserInvitationRequest
    {
        /// <summary>
        /// The url to redeem the invitation
        /// </summary>
        [JsonProperty(PropertyName = "redeemUrl", Required = Required.Always)]
        public string RedeemUrl { get; set; }

        /// <summary>
        /// The invitation token
        /// </summary>
        [JsonProperty(PropertyName = "token", Required = Required.Always)]
        public string Token { get; set; }

        /// <summary>
        /// The invitation status
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AccountUserInvitationResponseStatus Status { get; set; }

    }
}

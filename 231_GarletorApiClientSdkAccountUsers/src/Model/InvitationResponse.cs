using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Object representing an invitation
    /// </summary>
    public class InvitationResponse
    {
        /// <summary>
        /// The ID of the invitation
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// The url to redeem the invitation
        /// </summary>
        [JsonProperty(PropertyName = "redeemURL", Required = Required.Always)]
        public string RedeemURL { get; set; }

        /// <summary>
        /// The invitation status
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AccountUserInvitationResponseStatus Status { get; set; }

        /// <summary>
        /// The ID of the account user that is invited
        /// </summary>
        [JsonProperty(PropertyName = "accountUserId", Required = Required.Always)]
        public string AccountUserId { get; set; }

        /// <summary>
        /// The invitation message
        /// </summary>
        [JsonProperty(PropertyName = "message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        /// <summary>
        /// The expiration of the invitation
        /// </summary>
        [JsonProperty(PropertyName = "expiration", Required = Required.Always)]
        public string Expiration { get; set; }

        /// <summary>
        /// The invitation landing url
        /// </summary>
        [JsonProperty(PropertyName = "landingUrl", Required = Required.Always)]
        public string LandingUrl { get; set; }
    }
}

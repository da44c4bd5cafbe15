using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An invitation facilitates inviting account users to an account.
    /// </summary>
    public class InvitationRequest
    {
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
        /// The invitation expiration date
        /// </summary>
        [JsonProperty(PropertyName = "expiration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Expiration { get; set; }

        /// <summary>
        /// The invitation landing url
        /// </summary>
        [JsonProperty(PropertyName = "landingUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LandingUrl { get; set; }
    }
}

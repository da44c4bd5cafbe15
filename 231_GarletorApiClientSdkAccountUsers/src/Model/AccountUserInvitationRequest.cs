using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Every field is optional, and null values are left out of the JSON, so an instance with
    /// nothing set serializes to an empty object. ExpirationDate is a plain string and is sent
    /// exactly as given, with no date formatting.
    /// </summary>
    public class AccountUserInvitationRequest
    {
        /// <summary>
        /// The invitation message
        /// </summary>
        [JsonProperty(PropertyName = "message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        /// <summary>
        /// The invitation expiration date
        /// </summary>
        [JsonProperty(PropertyName = "expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExpirationDate { get; set; }

        /// <summary>
        /// The invitation landing url
        /// </summary>
        [JsonProperty(PropertyName = "landingUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LandingUrl { get; set; }

    }
}

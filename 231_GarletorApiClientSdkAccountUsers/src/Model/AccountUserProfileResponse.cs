using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An account user profile object represents additional information that can be set on an account user e.g. Daily task domain, provided services, allocated languages.
    /// </summary>
    public class AccountUserProfileResponse : AccountUserProfileTo
    {
        /// <summary>
        /// The IDs of the allocated account users
        /// </summary>
        [JsonProperty(PropertyName = "accountUserId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountUserId { get; set; }
    }
}

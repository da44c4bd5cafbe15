using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Represents Account User result model
    /// </summary>
    public class AccountUserResponse
    {
        /// <summary>
        /// first name of account user
        /// </summary>
        [JsonProperty(PropertyName = "firstName", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string FirstName { get; set; }

        /// <summary>
        /// last name of account user
        /// </summary>
        [JsonProperty(PropertyName = "lastName", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string LastName { get; set; }

        /// <summary>
        /// identity of account user
        /// </summary>
        [JsonProperty(PropertyName = "userId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string UserId { get; set; }
    }
}

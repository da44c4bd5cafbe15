using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Object representing a status report for an account user
    /// </summary>
    public class Response
    {
        /// <summary>
        /// The response id
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Status of the account user ^((not ready)|(pending (confirmation|validation))|deactivated
        /// At the end of the allocation process, an account user is either available and can be used to access resources identified by their URI in the allocation model or, if the allocation process has failed, the account user remains unavailable.
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]

        public string Status { get; set; }
    }
}

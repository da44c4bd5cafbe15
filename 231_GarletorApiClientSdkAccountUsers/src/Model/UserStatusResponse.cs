#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using Newtonsoft.Json;
    
    
    /// <summary>
    /// User Status response object
    /// </summary>
    public class UserStatusResponse
    {
        /// <summary>
        /// Operation id
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Always)]
        public string Id { get; set; }
        /// <summary>
        /// Operation status
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("status", Required=Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public UserStatusResponseStatus Status { get; set; }
    }
}

using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Group that is returned by REST API
    /// </summary>
    public class GroupResponse
    {
        /// <summary>
        /// Group id
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary>
        ///  Name of the group
        /// </summary>

        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Optional display name to use when presenting the group
        /// </summary>
        [JsonProperty(PropertyName = "displayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName { get; set; }
    }
}

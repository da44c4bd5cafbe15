using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets RegisterResponse
    /// </summary>
    public class RegisterResponse
    {
        /// <summary>
        /// Gets or Sets ClientId
        /// </summary>
        [JsonProperty("clientId", Required = Required.Always)]
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or Sets ReferenceId
        /// </summary>
        [JsonProperty("referenceId", Required = Required.Always)]
        public string ReferenceId { get; set; }
    }
}

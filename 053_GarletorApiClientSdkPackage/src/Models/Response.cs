using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// API error response.
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Gets or sets error code.
        /// </summary>
        [JsonProperty(PropertyName = "code", Required = Newtonsoft.Json.Required.Always)]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets error message.
        /// </summary>
        [JsonProperty(PropertyName = "message", Required = Newtonsoft.Json.Required.Always)]
        public string Message { get; set; }
    }
}

using System.Net;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Error body returned by the service. Both fields are optional.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Gets or sets the message from error body.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the status code from error body.
        /// </summary>
        /// <value>Returns a nullable System.Net.HttpStatusCode.</value>
        [JsonProperty(PropertyName = "statusCode")]
        public HttpStatusCode? StatusCode { get; set; }
    }
}

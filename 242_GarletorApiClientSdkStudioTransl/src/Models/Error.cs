/*
 * Holds a service error body: the text under JSON key "message" and an optional HTTP status code.
 */
using System.Net;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    public class Error
    {
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "statusCode")]
        public HttpStatusCode? StatusCode { get; set; }
    }
}

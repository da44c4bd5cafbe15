/*
 * With no NullValueHandling set, null strings follow the serializer's setting and are written as
 * JSON null by default.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TaskOutcome
    {
        [JsonProperty("message", Required = Required.Default)]
        public string Message { get; set; }

        [JsonProperty("outcome", Required = Required.Default)]
        public string Outcome { get; set; }
    }
}

/*
 * Reports whether a task action succeeded; a payload that lacks "id" or "succeded", or has either
 * one null, makes deserialization throw.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TaskStateResponse
    {
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("succeded", Required = Required.Always)]
        public bool Succeded { get; set; }

        [JsonProperty("reason")]
        public FailReason Reason { get; set; }
    }
}

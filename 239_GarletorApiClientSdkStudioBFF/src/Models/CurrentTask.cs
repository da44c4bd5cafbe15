/*
 * Holds the id, status and type of the task a file currently sits in, as JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// The task a file is in now.
    /// </summary>
    public class CurrentTask
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Status is a free string, not an enum, so any value the service sends is kept as it is.
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("taskType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskType TaskType { get; set; }
    }
}

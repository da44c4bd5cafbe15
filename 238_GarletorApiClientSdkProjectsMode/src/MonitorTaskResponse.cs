/*
 * Wraps the task under the task key; Task stays null when the key is missing.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class MonitorTaskResponse
    {
        [JsonProperty("task", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GeneralTaskResponse Task { get; set; }
    }
}

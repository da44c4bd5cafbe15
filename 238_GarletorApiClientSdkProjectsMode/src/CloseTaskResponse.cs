/*
 * Response to closing a task, wrapping the resulting task. Task stays null if the key is absent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class CloseTaskResponse
    {
        [JsonProperty("task", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GeneralTaskResponse Task { get; set; }
    }
}

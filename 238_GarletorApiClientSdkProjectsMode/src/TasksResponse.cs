using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// One page of the caller's task inbox. ItemCount is the total, not the count of Items.
    /// </summary>
    public class TasksResponse
    {
        [JsonProperty(PropertyName = "items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ProjectLightTaskResponse> Items { get; set; }

        [JsonProperty(PropertyName = "itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ItemCount { get; set; }
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models.TaskTypes
{
    /// <summary>
    /// One page of task types. ItemCount is the total, not the count of Items.
    /// </summary>
    public class TaskTypeResponseList
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskTypeResponse> Items { get; set; }

        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ItemCount { get; set; }
    }
}

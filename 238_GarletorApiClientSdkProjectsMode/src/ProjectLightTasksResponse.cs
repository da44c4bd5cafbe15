using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Items is mapped to Tasks. TotalCount can exceed Tasks.Count when results are paged.
    /// </summary>
    public class ProjectLightTasksResponse
    {
        [JsonProperty(PropertyName = "items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ProjectLightTaskResponse> Tasks { get; set; }

        /// <summary>
        /// This is the total count of tasks. Not the count of tasks returned in the 'items' list!
        /// </summary>
        [JsonProperty(PropertyName = "itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TotalCount { get; set; }
    }
}

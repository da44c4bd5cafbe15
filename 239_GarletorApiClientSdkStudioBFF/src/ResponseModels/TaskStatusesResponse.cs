using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents result model for response of get TaskStatuses
    /// </summary>
    public class TaskStatusesResponse
    {
        /// <summary>
        /// A list of task statuses
        /// </summary>
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<TaskStatusResponse> Items { get; set; }

        /// <summary>
        /// Count of task status list
        /// </summary>
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount { get; set; }
    }
}

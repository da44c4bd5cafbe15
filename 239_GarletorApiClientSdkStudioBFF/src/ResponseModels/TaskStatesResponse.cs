using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents result model for response of get TaskStates
    /// </summary>
    public class TaskStatesResponse
    {
        /// <summary>
        /// A list of task states
        /// </summary>
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<TaskStateResponse> Items { get; set; }

        /// <summary>
        /// Count of task state list
        /// </summary>
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount { get; set; }
    }
}

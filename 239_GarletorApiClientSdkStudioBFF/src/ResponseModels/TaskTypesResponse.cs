using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents result model for response of get TaskTypes
    /// </summary>
    public class TaskTypesResponse
    {
        /// <summary>
        /// A list of task types
        /// </summary>
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<TaskType> Items { get; set; }

        /// <summary>
        /// Count of task type list
        /// </summary>
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount { get; set; }
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for create automatic tasks call
    /// </summary>
    public class CreatedTasksResponse
    {
        /// <summary>
        /// A managed resource list Automatic Tasks
        /// </summary>
        
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<AutomaticTaskResponse> Items {get; set;}

        /// <summary>
        /// Total count of managed resource list Automatic Tasks
        /// </summary>
        
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount {get; set;}
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for getting multiple projects with specific fields (specific fields mode) 
    /// </summary>
    public class PartialProjectsResponse
    {
        /// <summary>
        /// A managed resource list project models
        /// </summary>
        
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<ProjectModel> Items {get; set;}

        /// <summary>
        /// Total count of managed resource projects
        /// </summary>
        
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount {get; set;}
    }
}

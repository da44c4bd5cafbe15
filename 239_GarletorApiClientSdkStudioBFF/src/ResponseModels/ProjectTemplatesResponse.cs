using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about All Project Project Templates for a specific account
    /// </summary>
    public class ProjectTemplatesResponse
    {
        /// <summary>
        /// A managed resource list project templates
        /// </summary>
        
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<ProjectTemplate> Items {get; set;}

        /// <summary>
        /// Total count of managed resource project templates
        /// </summary>
        
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount {get; set;}
    }
}

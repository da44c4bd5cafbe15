using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about Migration
    /// </summary>
    public class MigrationTypeResponse
    {
        /// <summary>
        /// A managed resource list Migration Type
        /// </summary>
        
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<MigrationType> Items {get; set;}

        /// <summary>
        /// Total count of managed resource list Migration Type
        /// </summary>
        
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount {get; set;}
    }
}

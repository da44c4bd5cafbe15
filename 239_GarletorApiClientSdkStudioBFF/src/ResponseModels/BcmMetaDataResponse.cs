using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about query BCM metadata
    /// </summary>
    public class BcmMetaDataResponse
    {
        /// <summary>
        /// A managed resource list BCM metadata items
        /// </summary>
        
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<DocumentMetadataModel> Items {get; set;}

        /// <summary>
        /// Total count of managed resource list BCM metadata items
        /// </summary>
        
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount {get; set;}
    }
}

using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// A list of file type configurations along with the count of items.
    /// </summary>
    public class FileTypeConfigurationsModelResponse
    {
        /// <summary>
        /// A managed resource list File Type Configurations
        /// </summary>
        [JsonProperty(PropertyName = "items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<FileTypeConfiguration> Items { get; set; }

        /// <summary>
        /// Total count of managed resource list File Type Configurations
        /// </summary>

        [JsonProperty(PropertyName = "itemsCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int ItemsCount { get; set; }
    }
}

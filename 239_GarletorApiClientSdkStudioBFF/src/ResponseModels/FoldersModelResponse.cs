using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.Folders;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about Folders
    /// </summary>
    public class FoldersModelResponse
    {
        /// <summary>
        /// A managed resource list Folder Models
        /// </summary>
        [JsonProperty(PropertyName = "items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<FolderModel> Items { get; set; }

        /// <summary>
        /// Total count of managed resource list Folders
        /// </summary>
        [JsonProperty(PropertyName = "itemsCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int ItemsCount { get; set; }

    }
}

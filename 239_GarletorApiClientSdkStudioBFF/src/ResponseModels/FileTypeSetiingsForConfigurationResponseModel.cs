using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// A list of file type settings for a configuration along with the count of items.
    /// </summary>
    public class FileTypeSetiingsForConfigurationResponseModel
    {
        /// <summary>
        /// A managed resource list File Type Settings For Configuration
        /// </summary>
        [JsonProperty(PropertyName = "items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<FileTypeSettingsForConfiguration> Items { get; set; }

        /// <summary>
        /// Total count of managed resource list File Type Settings For Configuration
        /// </summary>

        [JsonProperty(PropertyName = "itemsCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? ItemsCount { get; set; }
    }
}

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    /// <summary>
    /// Holds common information about a project file obtained from project creation service method
    /// </summary>
    public class ProjectFileModel
    {
        /// <summary>
        /// Role of the file
        /// </summary>
        [JsonProperty(PropertyName = "usage", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FileRole Usage { get; set; }

        /// <summary>
        /// Extension of the file
        /// </summary>
        [JsonProperty(PropertyName = "extension", Required = Required.Always)]
        public string Extension { get; set; }

        /// <summary>
        /// Name of the file
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// The unique id of the file
        /// </summary>
        [JsonProperty(PropertyName = "fileId", Required = Required.Always)]
        public Guid FileId { get; set; }
    }
}

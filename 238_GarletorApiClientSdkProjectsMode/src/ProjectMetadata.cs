/*
 * Holds the metadata block that ProjectDetails and ProjectResponse share, with four optional JSON
 * keys.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ProjectMetadata
    {
        [JsonProperty(PropertyName = "projectType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectType { get; set; }

        [JsonProperty(PropertyName = "folderName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FolderName { get; set; }

        /// <summary>
        /// ResourceVersion is a non-nullable int, so NullValueHandling.Ignore never drops it: an
        /// unset value is written as 0, and a missing or null key reads back as 0.
        /// </summary>
        [JsonProperty(PropertyName = "RESOURCE_VERSION", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ResourceVersion { get; set; }

        [JsonProperty(PropertyName = "folderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FolderId { get; set; }
    }
}

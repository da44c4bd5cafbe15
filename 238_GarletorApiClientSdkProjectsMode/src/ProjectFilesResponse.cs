/*
 * Maps a JSON list of project files: Items holds the ProjectFile entries and ItemCount the count,
 * read as a nullable double.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ProjectFilesResponse
    {
        [JsonProperty(PropertyName = "itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ItemCount { get; set; }

        [JsonProperty(PropertyName = "items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ProjectFile> Items { get; set; }
    }
}

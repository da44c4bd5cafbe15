using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration
{
    /// <summary>
    /// The file processing configuration of a project, by id and name.
    /// </summary>
    public class FileTypeSettings
    {
        [JsonProperty("configurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ConfigurationId { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }
    }
}

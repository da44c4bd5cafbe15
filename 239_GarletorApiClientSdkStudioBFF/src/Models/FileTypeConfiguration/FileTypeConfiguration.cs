/*
 * Reads an account's file processing configuration; all four properties are strings, and null ones
 * are left out when written.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration
{
    /// <summary>
    /// A file processing configuration of the account, by id, name and folder.
    /// </summary>
    public class FileTypeConfiguration
    {
        /// <summary>
        /// The JSON key is "id" although the property is ConfigurationId, while FileTypeSettings
        /// maps its ConfigurationId to the key "configurationId".
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ConfigurationId { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }
    }
}

/*
 * Describes the file processing configuration a project uses. Hidden and Enabled are nullable and
 * dropped from the JSON when unset, while Removed is a plain bool that is always written.
 */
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

        /// <summary>
        /// A string passed through unchanged; nothing here parses or validates its content.
        /// </summary>
        [JsonProperty("data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Data { get; set; }

        [JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Hidden { get; set; }

        /// <summary>
        /// Null means no value, not false, and a null Enabled is not sent at all.
        /// </summary>
        [JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Always sent, false by default, and a JSON null leaves it false.
        /// </summary>
        [JsonProperty("removed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Removed { get; set; }
    }
}

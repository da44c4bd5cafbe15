/*
 * Describes one file type inside a file processing configuration: its id, name, description, file
 * extensions, component builder type and two nullable flags. Each JSON key is the property name in
 * camel case. Null values, including null lists and flags, are omitted when written.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration
{
    /// <summary>
    /// A file type of a file processing configuration.
    /// </summary>
    public class FileTypeSettingsForConfiguration
    {
        [JsonProperty("fileTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileTypeId { get; set; }

        [JsonProperty("fileTypeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileTypeName { get; set; }

        [JsonProperty("fileTypeDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileTypeDescription { get; set; }

        /// <summary>
        /// Null when absent, and an empty list is written as []; the extensions are plain strings
        /// with no normalization here.
        /// </summary>
        [JsonProperty("fileTypeExtensions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<string> FileTypeExtensions { get; set; }

        [JsonProperty("componentBuilderType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ComponentBuilderType { get; set; }

        /// <summary>
        /// Both flags are nullable, so a caller sees three states: true, false and not sent.
        /// </summary>
        [JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Enabled { get; set; }

        [JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Hidden { get; set; }
    }
}

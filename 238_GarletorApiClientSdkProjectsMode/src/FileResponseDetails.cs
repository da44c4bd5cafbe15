/*
 * Holds one source file as read back from the service, with its latest version, settings and
 * metadata. Every property is optional, so a response missing any key still deserializes. The
 * missing property is left at null, 0 or the enum's zero value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileResponseDetails
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FileRole Role { get; set; }

        /// <summary>
        /// A missing or null initialSize leaves 0, because NullValueHandling.Ignore skips null
        /// tokens instead of putting them into an int; 0 can therefore mean an empty file or no
        /// value at all.
        /// </summary>
        [JsonProperty("initialSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int InitialSize { get; set; }

        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Settings Settings { get; set; }

        [JsonProperty("latestVersion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileLatestVersion LatestVersion { get; set; }

        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectMetadata MetaData { get; set; }

        [JsonProperty("fileUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileUrl { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Path { get; set; }

        [JsonProperty("format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Format { get; set; }

        /// <summary>
        /// Each of these two key strings must match the service's spelling character for character
        /// to bind. When a key is absent, its collection stays null rather than empty.
        /// </summary>
        [JsonProperty("permisssions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permisssions { get; set; }

        [JsonProperty("suportedFileTypeSettingsIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> suportedFileTypeSettingsIds { get; set; }
    }
}

/*
 * Describes one source file for a request body, and Json.NET maps it to and from camelCase keys.
 * Name, Role, FileUrl, Type and SourceLanguage carry Required.Always, so reading a JSON object
 * that lacks any of them or holds null for one fails. The other properties may be absent and stay
 * null when they are.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileRequestDetails
    {
        [JsonProperty("name", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// StringEnumConverter writes the role as its member name, not its number. FileRole is a
        /// value type, so the Ignore setting never drops it, and an unset role is still sent
        /// holding the enum's zero value.
        /// </summary>
        [JsonProperty("role", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FileRole Role { get; set; }

        [JsonProperty("fileUrl", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string FileUrl { get; set; }

        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FileType Type { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Path { get; set; }

        [JsonProperty("createdBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedBy { get; set; }

        [JsonProperty("createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }

        [JsonProperty("sourceLanguage", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectMetadata MetaData { get; set; }

        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Settings Settings { get; set; }
    }
}

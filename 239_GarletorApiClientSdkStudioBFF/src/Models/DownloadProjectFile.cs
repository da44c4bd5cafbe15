/*
 * Describes one file offered for download as JSON; unlike DownloadProjectLightFile it also carries
 * the file's role, and every property is nullable, so unset values are left out of the written
 * JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A source or target file of a project to download.
    /// </summary>
    public class DownloadProjectFile
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Path { get; set; }

        /// <summary>
        /// Nullable enum: a missing or null key leaves it null, and a null role is not written; no
        /// converter is set on this property, so the spelling of a set value is not decided here.
        /// </summary>
        [JsonProperty("role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileRole? Role { get; set; }

        [JsonProperty("languageCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageCode { get; set; }
    }
}

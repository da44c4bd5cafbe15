/*
 * Holds a downloadable file's id, name, path and language code under the same JSON keys as
 * DownloadProjectFile, without a role; null properties are left out when written.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A file of a task to download, by id and name.
    /// </summary>
    public class DownloadProjectLightFile
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Path { get; set; }

        /// <summary>
        /// Kept as a raw string; the code does not check its format.
        /// </summary>
        [JsonProperty("languageCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageCode { get; set; }
    }
}

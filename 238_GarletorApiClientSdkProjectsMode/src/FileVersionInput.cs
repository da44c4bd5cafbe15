/*
 * Carries the fields for creating a file version; FileVersion and FileVersionDetails inherit them.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileVersionInput
    {
        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Settings Settings { get; set; }

        /// <summary>
        /// FileUrl and Type have Required.Always without NullValueHandling, so a null value makes
        /// writing throw and a missing key makes reading fail.
        /// </summary>
        [JsonProperty("fileUrl", Required = Required.Always)]
        public string FileUrl { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }

        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Metadata { get; set; }

        /// <summary>
        /// Nullable, so leaving it unset omits the key, which is distinct from sending false.
        /// </summary>
        [JsonProperty("deleteEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? DeleteEnabled { get; set; }
    }
}

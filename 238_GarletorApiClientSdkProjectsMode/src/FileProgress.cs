/*
 * Progress figures for one file version, keyed by file id.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileProgress
    {
        [JsonProperty("fileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileId { get; set; }

        /// <summary>
        /// CompletedWords is double while TotalWords is int, so the completed count can carry a
        /// fraction. All numeric fields read 0 when their key is absent and are always written.
        /// </summary>
        [JsonProperty("completedWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double CompletedWords { get; set; }

        [JsonProperty("totalWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TotalWords { get; set; }

        [JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Version { get; set; }

        [JsonProperty("progress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Progress { get; set; }
    }
}

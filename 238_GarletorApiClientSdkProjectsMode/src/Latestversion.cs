/*
 * Summarizes a file's newest version by id, comment, type and file URL.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class Latestversion
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        /// <summary>
        /// Nullable enum, so an absent type stays null instead of taking value 0; no converter is
        /// set at this property.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LatestversionType? Type { get; set; }

        [JsonProperty("fileUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileUrl { get; set; }
    }
}

/*
 * Adds the fields of a stored version to FileVersionInput.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileVersion : FileVersionInput
    {
        /// <summary>
        /// Id has Required.Always and no NullValueHandling, so reading JSON without an id fails and
        /// writing a null Id throws rather than omitting the key.
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("statusHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StatusHistory StatusHistory { get; set; }

        [JsonProperty("originatingTaskId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginatingTaskId { get; set; }
    }
}

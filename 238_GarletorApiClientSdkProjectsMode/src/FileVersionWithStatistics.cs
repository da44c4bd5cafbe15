/*
 * Describes a file version together with its confirmation statistics, as its own class declaring
 * the version fields directly instead of inheriting FileVersionInput.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileVersionWithStatistics
    {
        /// <summary>
        /// FileUrl and Type are Required.Always without NullValueHandling. A null value throws when
        /// written, and a missing key fails when read.
        /// </summary>
        [JsonProperty("fileUrl", Required = Required.Always)]
        public string FileUrl { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }

        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        [JsonProperty("deleteEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? DeleteEnabled { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Number is a plain int, so a missing or null number reads as 0, and 0 is always written.
        /// </summary>
        [JsonProperty("number", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Number { get; set; }

        [JsonProperty("confirmationStatistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfirmationStatistics ConfirmationStatistics { get; set; }

        [JsonProperty("createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }
    }
}

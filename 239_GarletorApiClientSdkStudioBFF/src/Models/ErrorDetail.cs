/*
 * Reads one failure entry from the service's JSON into three strings, each left null when its key
 * is missing or null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Why a task failed, and the file it failed on.
    /// </summary>
    public class ErrorDetail
    {
        [JsonProperty("errorType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorType { get; set; }

        /// <summary>
        /// Holds whatever the service sends for the file, as text; nothing here resolves it to a
        /// file object.
        /// </summary>
        [JsonProperty("fileAffected", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileAffected { get; set; }

        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
    }
}

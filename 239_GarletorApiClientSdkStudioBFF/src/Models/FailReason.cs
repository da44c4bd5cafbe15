/*
 * Reads the service's refusal of a task state change: a numeric status, an error code, a message
 * and a list of details of the core library's Details type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Why the service refused a change of task state.
    /// </summary>
    public class FailReason
    {
        /// <summary>
        /// A non-nullable int, so it is 0 both when the service sends 0 and when the key is missing
        /// or null.
        /// </summary>
        [JsonProperty("statusCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int StatusCode { get; set; }

        [JsonProperty("errorCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorCode { get; set; }

        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        /// <summary>
        /// Null when the key is absent; the entries are the core library's Details type, not a
        /// model of this namespace.
        /// </summary>
        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<Garletor.ApiClientSdk.Core.Models.Details> Details { get; set; }
    }
}

/*
 * Error payload made of a message, an error code, an optional numeric status code and a list of
 * ErrorDetail entries, each of which holds ErrorValue items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ErrorResponse
    {
        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
        [JsonProperty("errorCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorCode { get; set; }
        /// <summary>
        /// int?, so a body without statusCode leaves it null instead of 0.
        /// </summary>
        [JsonProperty("statusCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? StatusCode { get; set; }
        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ErrorDetail> Details { get; set; }
    }
}

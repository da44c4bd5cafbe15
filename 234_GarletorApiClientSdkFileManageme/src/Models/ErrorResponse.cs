/*
 * JSON model of an error payload: an error code, a message and optional detail entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class ErrorResponse 
  {

        /// <summary>
        /// Required.Always makes Newtonsoft throw if errorCode or message is missing or null.
        /// </summary>
        [JsonProperty("errorCode", Required = Required.Always)]
        public string ErrorCode { get; set; }

        [JsonProperty("message", Required = Required.Always)]
        public string Message { get; set; }

        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ErrorDetail> Details { get; set; }
    }
}

/*
 * Single error item inside ErrorDetail.Value, pairing an error code with its message. Both are
 * optional strings.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ErrorValue
    {
        [JsonProperty("errorCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorCode { get; set; }

        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
    }
}

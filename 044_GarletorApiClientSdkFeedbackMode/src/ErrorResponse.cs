/*
 * Error payload with a code and a message. Newtonsoft throws while reading it if either key is
 * missing or null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class ErrorResponse
    {
		[JsonProperty("errorCode", Required = Required.Always)]
		public string ErrorCode {get; set;}

		[JsonProperty("message", Required = Required.Always)]
		public string Message {get; set;}
    }
}

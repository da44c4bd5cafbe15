/*
 * Generic result with a nullable success flag. The service's bool-returning calls treat null as
 * false.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class Response
    {
		[JsonProperty("success", NullValueHandling = NullValueHandling.Ignore)]
		public bool? Success {get; set;}
    }
}

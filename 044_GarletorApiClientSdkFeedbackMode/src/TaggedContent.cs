/*
 * Text together with its format string, used both as feedback content and as context. Either key
 * is dropped when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class TaggedContent
    {
		[JsonProperty("format", NullValueHandling = NullValueHandling.Ignore)]
		public string Format {get; set;}

		[JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
		public string Text {get; set;}
    }
}

/*
 * Source and target language of a request. Either side is omitted from the JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class LanguagePair
    {
		[JsonProperty("source", NullValueHandling = NullValueHandling.Ignore)]
		public string Source {get; set;}

		[JsonProperty("target", NullValueHandling = NullValueHandling.Ignore)]
		public string Target {get; set;}
    }
}

/*
 * Holds optional previous and following TaggedContent for FeedbackSetting.Context. Either side is
 * left out of the JSON when it is null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class Context
    {
		[JsonProperty("previous", NullValueHandling = NullValueHandling.Ignore)]
		public TaggedContent Previous {get; set;}

		[JsonProperty("following", NullValueHandling = NullValueHandling.Ignore)]
		public TaggedContent Following {get; set;}
    }
}

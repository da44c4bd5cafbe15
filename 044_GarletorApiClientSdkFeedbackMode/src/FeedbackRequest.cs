/*
 * Body for the feedback/v2 POST and PUT calls. Content and Definition start as empty objects, so
 * their required keys are written even if the caller leaves them unset.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackRequest
    {
		[JsonProperty("languagePair", NullValueHandling = NullValueHandling.Ignore)]
		public LanguagePair LanguagePair {get; set;}

		[JsonProperty("content", Required = Required.Always)]
		public TaggedContent Content {get; set;} = new TaggedContent();

		[JsonProperty("definition", Required = Required.Always)]
		public FeedbackDefinition Definition {get; set;} = new FeedbackDefinition();
    }
}

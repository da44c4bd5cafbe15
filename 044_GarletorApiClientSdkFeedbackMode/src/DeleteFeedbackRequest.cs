/*
 * JSON body sent with DeleteFeedbackV2Async. The translation unit ids to delete travel in the
 * query string, not in this body.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class DeleteFeedbackRequest
    {
		[JsonProperty("languagePair", NullValueHandling = NullValueHandling.Ignore)]
		public LanguagePair LanguagePair {get; set;}

		/// <summary>
		/// Starts as an empty definition, so this required key is never null when the body is
		/// written.
		/// </summary>
		[JsonProperty("definition", Required = Required.Always)]
		public FeedbackDefinition Definition {get; set;} = new FeedbackDefinition();
    }
}

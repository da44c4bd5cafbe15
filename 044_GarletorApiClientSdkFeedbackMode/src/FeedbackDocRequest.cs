/*
 * Body for PostFeedbackDocAsync and PutFeedbackDocAsync.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackDocRequest
    {
		/// <summary>
		/// Required, and unlike Definition it has no default, so serialization throws if Document
		/// is still null.
		/// </summary>
		[JsonProperty("document", Required = Required.Always)]
		public string Document {get; set;}

		[JsonProperty("languagePair", NullValueHandling = NullValueHandling.Ignore)]
		public LanguagePair LanguagePair {get; set;}

		[JsonProperty("definition", Required = Required.Always)]
		public FeedbackDefinition Definition {get; set;} = new FeedbackDefinition();
    }
}

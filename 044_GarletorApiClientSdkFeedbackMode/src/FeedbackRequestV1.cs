/*
 * Body for PostFeedbackV1Async. It pairs the source text with the post-edited text and can also
 * carry the original output.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackRequestV1
    {
		/// <summary>
		/// Source and PostEdited have no default, so each must be set before sending or
		/// serialization throws.
		/// </summary>
		[JsonProperty("source", Required = Required.Always)]
		public string Source {get; set;}

		/// <summary>
		/// Optional, and omitted from the JSON when null.
		/// </summary>
		[JsonProperty("originalOutput", NullValueHandling = NullValueHandling.Ignore)]
		public string OriginalOutput {get; set;}

		[JsonProperty("postEdited", Required = Required.Always)]
		public string PostEdited {get; set;}

		[JsonProperty("languagePair", NullValueHandling = NullValueHandling.Ignore)]
		public LanguagePair LanguagePair {get; set;}

		[JsonProperty("definition", Required = Required.Always)]
		public FeedbackDefinition Definition {get; set;} = new FeedbackDefinition();
    }
}

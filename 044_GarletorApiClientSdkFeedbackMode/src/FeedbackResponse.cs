/*
 * Result of the v2 calls. Deserialization fails unless both success and insights are present.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackResponse
    {
		[JsonProperty("success", Required = Required.Always)]
		public bool Success {get; set;}

		/// <summary>
		/// Starts empty, so a newly constructed instance never holds a null list.
		/// </summary>
		[JsonProperty("insights", Required = Required.Always)]
		public IList<FeedbackResult> Insights {get; set;} = new List<FeedbackResult>();
    }
}

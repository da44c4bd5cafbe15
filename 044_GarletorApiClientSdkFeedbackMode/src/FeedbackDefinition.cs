/*
 * Definition block shared by every feedback request. All four properties are optional and are
 * dropped from the JSON when null, so a fresh instance serializes as an empty object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackDefinition
    {
		[JsonProperty("translationProfileId", NullValueHandling = NullValueHandling.Ignore)]
		public string TranslationProfileId {get; set;}

		[JsonProperty("resources", NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<ResourceInstance> Resources {get; set;}

		[JsonProperty("settings", NullValueHandling = NullValueHandling.Ignore)]
		public FeedbackSetting Settings {get; set;}

		/// <summary>
		/// Nullable, so leaving it unset omits the key instead of sending false.
		/// </summary>
		[JsonProperty("includeInsights", NullValueHandling = NullValueHandling.Ignore)]
		public bool? IncludeInsights {get; set;}
    }
}

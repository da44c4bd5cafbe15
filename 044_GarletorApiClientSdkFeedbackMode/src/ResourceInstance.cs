/*
 * A resource attached to a FeedbackDefinition. resourceId and type must be set, while
 * selectedSettings is optional and omitted when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class ResourceInstance
    {
		[JsonProperty("resourceId", Required = Required.Always)]
		public string ResourceId {get; set;}

		[JsonProperty("type", Required = Required.Always)]
		public string Type {get; set;}

		[JsonProperty("selectedSettings", NullValueHandling = NullValueHandling.Ignore)]
		public ResourceSetting SelectedSettings {get; set;}
    }
}

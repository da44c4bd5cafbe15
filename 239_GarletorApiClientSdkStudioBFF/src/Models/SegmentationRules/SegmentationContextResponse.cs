/*
 * Read-back form of a segmentation exception context. It has the same members as the request form,
 * with JSON attributes deciding which of them are written.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	public class SegmentationContextResponse
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string Description { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string PrecedingPattern { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string FollowingPattern { get; set; }

		/// <summary>
		/// DefaultValueHandling.Ignore omits ContextType when it equals the enum's zero value, so
		/// that value is written as a missing property.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public ContextType ContextType { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Requires { get; set; }
	}
}

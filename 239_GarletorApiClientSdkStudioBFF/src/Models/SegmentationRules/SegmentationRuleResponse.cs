/*
 * Read-back form of a segmentation rule. It mirrors the request form but uses response contexts as
 * exceptions, and null members are left out when it is written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	public class SegmentationRuleResponse
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string Description { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string PrecedingPattern { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string FollowingPattern { get; set; }

		/// <summary>
		/// A null exception list is omitted. An empty list is not a default value, so it is still
		/// written as [].
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public List<SegmentationContextResponse> Exceptions { get; set; }
	}
}

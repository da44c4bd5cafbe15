/*
 * Response form of a segmentation rules resource, holding response rules and a rules type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	public class SegmentationRulesResourceResponse : LanguageResourceModel
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
		public List<SegmentationRuleResponse> Rules { get; set; }

		/// <summary>
		/// Include keeps RulesType even when it is Unknown, and the converter writes it by name
		/// rather than as a number.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
		public SegmentationRulesType RulesType { get; set; }
	}
}

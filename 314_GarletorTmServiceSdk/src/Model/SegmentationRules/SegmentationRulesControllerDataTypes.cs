/*
 * Request and response shapes for segmentation rules, where each rule has preceding and following
 * patterns and a list of exception contexts. Requests carry no attributes and follow the
 * serializer's settings. Responses always write Description but drop any other member that is null
 * or default, and they write ContextType as a string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model.SegmentationRules
{
	/// <summary>
	/// ContextType here has no converter, so its JSON form depends on the serializer settings in
	/// use.
	/// </summary>
	public class SegmentationContextRequest
	{
		public string Description { get; set; }
		public string PrecedingPattern { get; set; }
		public string FollowingPattern { get; set; }
		public ContextType ContextType { get; set; }
		public string Requires { get; set; }
	}

	public class SegmentationContextResponse
	{
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
		public string Description { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string PrecedingPattern { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string FollowingPattern { get; set; }

		/// <summary>
		/// With Ignore handling, a ContextType equal to the enum's default value is omitted from
		/// the response, so readers must treat a missing key as that default.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public ContextType ContextType { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string Requires { get; set; }
	}

	public class SegmentationRuleRequest
	{
		public string Description { get; set; }
		public string PrecedingPattern { get; set; }
		public string FollowingPattern { get; set; }
		public List<SegmentationContextRequest> Exceptions { get; set; }
	}

	public class SegmentationRuleResponse
	{
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
		public string Description { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string PrecedingPattern { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string FollowingPattern { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public List<SegmentationContextResponse> Exceptions { get; set; }
	}

	/// <summary>
	/// Extends the inherited language resource with rules and a rules type sent as its enum name.
	/// </summary>
	public class SegmentationRulesResourceRequest : RestLanguageResource
	{
		public List<SegmentationRuleRequest> Rules { get; set; }

    [JsonConverter(typeof(StringEnumConverter))]
    public SegmentationRulesType RulesType { get; set; }
  }
}

/*
 * Propagation options in FeedbackSetting. StrategyType is written as its EnumMember string, such
 * as "hash".
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class Propagation
    {
		/// <summary>
		/// The C# property Type maps to the key "strategy". As a non-nullable enum it is always
		/// written, and an unset value sends "hash".
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		[JsonProperty("strategy", NullValueHandling = NullValueHandling.Ignore)]
		public StrategyType Type {get; set;}

		[JsonProperty("scope", NullValueHandling = NullValueHandling.Ignore)]
		public Scope Scope {get; set;}
    }
}

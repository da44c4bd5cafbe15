/*
 * Scope of a Propagation. The type is written as "all" or "specific" and, being non-nullable,
 * defaults to "all".
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class Scope
    {
		[JsonConverter(typeof(StringEnumConverter))]
		[JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
		public ScopeType Type {get; set;}

		/// <summary>
		/// Omitted from the JSON when null.
		/// </summary>
		[JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
		public string Value {get; set;}
    }
}

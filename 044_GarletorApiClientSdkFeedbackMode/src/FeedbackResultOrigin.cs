/*
 * Origin details of an insight, with no required keys. Keys absent from the JSON leave their
 * default values.
 */
using Newtonsoft.Json;
using System;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackResultOrigin
    {
		[JsonProperty("resourceId")]
		public Guid ResourceId {get; set;}

		/// <summary>
		/// Typed as object, so it accepts a JSON value of any type.
		/// </summary>
		[JsonProperty("resourceName")]
		public object ResourceName {get; set;}

		[JsonProperty("systemId")]
		public string SystemId {get; set;}

		[JsonProperty("systemName")]
		public string SystemName {get; set;}
    }
}

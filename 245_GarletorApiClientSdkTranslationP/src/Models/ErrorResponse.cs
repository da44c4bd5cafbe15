/*
 * Error body whose errorCode and message are both Required.Always, so deserializing JSON that
 * lacks either throws; details is an optional list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class ErrorResponse
    {
		[JsonProperty("errorCode", Required = Required.Always)]
		public string ErrorCode { get; set; }

		[JsonProperty("message", Required = Required.Always)]
		public string Message { get; set; }

		[JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<Details> Details { get; set; }
	}
}

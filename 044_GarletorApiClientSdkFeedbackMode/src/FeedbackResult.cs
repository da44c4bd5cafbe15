/*
 * One insight entry in FeedbackResponse. Every key except originSystem is required, so one missing
 * key makes the whole response fail to deserialize.
 */
using Newtonsoft.Json;
using System;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackResult
    {
		[JsonProperty("action", Required = Required.Always)]
		public string Action {get; set;}

		[JsonProperty("errorCode", Required = Required.Always)]
		public string ErrorCode {get; set;}

		/// <summary>
		/// The JSON value must be a string that Newtonsoft can parse as a Guid.
		/// </summary>
		[JsonProperty("translationUnitId", Required = Required.Always)]
		public Guid TranslationUnitId {get; set;}

		[JsonProperty("translationHash", Required = Required.Always)]
		public string TranslationHash {get; set;}

		[JsonProperty("id", Required = Required.Always)]
		public string Id {get; set;}

		/// <summary>
		/// Optional, and it stays null when the key is absent.
		/// </summary>
		[JsonProperty("originSystem")]
		public FeedbackResultOrigin OriginSystem {get; set;}
    }
}

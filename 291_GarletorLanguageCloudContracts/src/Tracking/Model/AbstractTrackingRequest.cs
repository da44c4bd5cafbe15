using System;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Tracking.Model
{
	/// <summary>
	/// Abstract tracking request
	/// </summary>
	public class AbstractTrackingRequest
	{
		/// <summary>
		/// Used api key
		/// </summary>
		[JsonProperty("apiKeyId")]
		public string ApiKeyId { get; set; }

		/// <summary>
		/// Used by
		/// </summary>
		[JsonProperty("userId")]
		public string UserId { get; set; }

		/// <summary>
		/// Attached to account
		/// </summary>
		[JsonProperty("accountId")]
		public string AccountId { get; set; }

		/// <summary>
		/// Creation date of the request
		/// </summary>
		[JsonProperty("creationDate")]
		public DateTime CreationDate { get; set; }

		/// <summary>
		/// Raw collection name where usage trackin should be stored
		/// </summary>
		[JsonProperty("rawCollectionName")]
		public string RawCollectionName { get; set; }

		/// <summary>
		/// Reduced collection name where usage tracking should be stored 
		/// </summary>
		[JsonProperty("reducedCollectionName")]
		public string ReducedCollectionName { get; set; }
	}
}

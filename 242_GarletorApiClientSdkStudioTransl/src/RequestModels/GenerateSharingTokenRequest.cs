/*
 * Request body for generating a sharing token; Newtonsoft requires all five properties, so
 * serializing with a null string or list throws.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels
{
	public class GenerateSharingTokenRequest
	{
		[JsonProperty("resourceId", Required = Required.Always)]
		public string ResourceId { get; set; }

		[JsonProperty("resourceType", Required = Required.Always)]
		public string ResourceType { get; set; }

		[JsonProperty("resourceAccountId", Required = Required.Always)]
		public string ResourceAccountId { get; set; }

		[JsonProperty("permissions", Required = Required.Always)]
		public List<string> Permissions { get; set; }

		/// <summary>
		/// A DateTime is never null, so leaving it unset sends DateTime.MinValue instead of failing
		/// the requirement.
		/// </summary>
		[JsonProperty("expirationDate", Required = Required.Always)]
		public DateTime ExpirationDate { get; set; }

	}
}

/*
 * Type and id pair, sent as the owner in a copy request and read back as a profile's owner; each
 * field is omitted from the JSON when null.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class CopyModel
    {
		[JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Type { get; set; }

		[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
	}
}

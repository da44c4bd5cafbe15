/*
 * One resource attached to a language pair: its id, its system id, its kind and the chosen
 * settings. Type is written as its enum member string through StringEnumConverter. Each null field
 * is left out of the JSON, so a partly filled instance sends only what was set.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class ResourceInstance
    {
		[JsonProperty("resourceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ResourceId { get; set; }

		[JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public ResourceType? Type { get; set; }

		[JsonProperty("selectedSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public SelectedSettings SelectedSettings { get; set; }

		[JsonProperty("systemId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string SystemId { get; set; }
	}
}

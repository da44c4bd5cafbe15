/*
 * Paging and filter values for listing profiles: page, page size, source and target language, and
 * one resource kind. All are nullable and omitted from the JSON when null, and resourceType is
 * written as its enum member string, such as TM, through StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class GetTranslationprofiles
    {
		[JsonProperty("page", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? Page { get; set; }

		[JsonProperty("pageSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? PageSize { get; set; }

		[JsonProperty("source", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Source { get; set; }

		[JsonProperty("target", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Target { get; set; }

		[JsonProperty("resourceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public ResourceType? ResourceType { get; set; }
	}
}

/*
 * One provider entry from the providers call: its name, the resource kind it serves (read as an
 * enum member string such as MT), and the translate and update support it reports. Missing keys
 * leave the fields null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class ProviderOutput
    {
		[JsonProperty("resourceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public ResourceType? ResourceType { get; set; }

		[JsonProperty("supportedSetting", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ProviderSetting SupportedSetting { get; set; }

		[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }
	}
}

/*
 * Source and target language of a pair; both are Required.Always, so neither may be null when
 * serialized or missing when read.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class LanguagePair
    {
		[JsonProperty("source", Required = Required.Always)]
		public string Source { get; set; }

		[JsonProperty("target", Required = Required.Always)]
		public string Target { get; set; }
	}
}

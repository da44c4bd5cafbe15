/*
 * Binds one language pair to the resources used for it; languagePair is Required.Always and is
 * pre-filled with an empty pair, whose own required fields still need values before it can be
 * serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class LanguagePairDefinition
    {
		[JsonProperty("resources", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<ResourceInstance> Resources { get; set; }

		[JsonProperty("languagePair", Required = Required.Always)]
		public LanguagePair LanguagePair { get; set; } = new LanguagePair();
	}
}

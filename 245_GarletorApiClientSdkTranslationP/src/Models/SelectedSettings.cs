/*
 * Per-resource choices inside a language pair: the canUpdate, canTranslate and canConcordance
 * flags and an integer penalty. Every field is nullable and dropped from the JSON when null, so
 * unset options are not sent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class SelectedSettings
    {
		[JsonProperty("canUpdate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? CanUpdate { get; set; }

		[JsonProperty("canTranslate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? CanTranslate { get; set; }

		[JsonProperty("canConcordance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? CanConcordance { get; set; }

		[JsonProperty("penalty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? Penalty { get; set; }
	}
}

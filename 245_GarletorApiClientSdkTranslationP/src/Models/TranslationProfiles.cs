/*
 * One page of the listing call: totalCount and the profiles under the JSON key
 * translationProfiles, mapped to TranslationProfilesList because C# forbids a member named like
 * its enclosing class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class TranslationProfiles
    {
		[JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? TotalCount { get; set; }

		[JsonProperty("translationProfiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<TranslationProfile> TranslationProfilesList { get; set; }
	}
}

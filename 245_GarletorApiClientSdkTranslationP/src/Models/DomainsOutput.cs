/*
 * Response of the domains call, a list of domain strings that stays null when the key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class DomainsOutput
    {
		[JsonProperty("domains", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Domains { get; set; }
	}
}

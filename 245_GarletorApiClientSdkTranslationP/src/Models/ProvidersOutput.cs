/*
 * Response of the providers call, wrapping the list of ProviderOutput entries; the list stays null
 * if the key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class ProvidersOutput
    {
		[JsonProperty("providers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<ProviderOutput> Providers { get; set; }
	}
}

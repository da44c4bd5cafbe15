/*
 * Holds a collection of strings under the uppercase JSON key TM; a null value leaves the key out.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class Sequence
    {
		[JsonProperty("TM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> TM { get; set; }
	}
}

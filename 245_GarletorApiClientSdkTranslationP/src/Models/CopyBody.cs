/*
 * Request body for the copy operation; Owner is left out of the JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class CopyBody
    {
		[JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public CopyModel Owner { get; set; }
	}
}

/*
 * Result of the delete call, holding a nullable success flag that is null when the key is absent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class GenericResponse
    {
		[JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? Success { get; set; }
	}
}

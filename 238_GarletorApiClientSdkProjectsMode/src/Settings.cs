/*
 * Holds one string key and its string value; either is left out of output while null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class Settings
	{
		[JsonProperty("key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Key { get; set; }

		[JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Value { get; set; }

	}
}

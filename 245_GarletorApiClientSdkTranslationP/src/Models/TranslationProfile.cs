/*
 * Translation profile as sent to create and update and as returned by get, create, update and
 * copy; the listing call returns a collection of them. Every property is optional and null values
 * are left out of the JSON, so a body carries only the fields that were set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class TranslationProfile
    {
		[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }

		[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Description { get; set; }

		[JsonProperty("domain", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Domain { get; set; }

		[JsonProperty("definition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Definition Definition { get; set; }

		/// <summary>
		/// Reuses CopyModel, the same type and id shape that a copy request sends as its owner.
		/// </summary>
		[JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public CopyModel Owner { get; set; }

		[JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Permissions { get; set; }

		[JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Location { get; set; }
	}
}

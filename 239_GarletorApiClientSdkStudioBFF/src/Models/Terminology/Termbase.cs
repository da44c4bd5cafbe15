/*
 * Summary of a termbase for Json.NET. Five members carry explicit lower-case names and are dropped
 * when null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class Termbase
	{
		/// <summary>
		/// Required.Default lets the property be missing on read without an error.
		/// </summary>
		[JsonProperty("copyright", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Copyright { get; set; }

		[JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Description { get; set; }

		[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }

		[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty("languages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Languages { get; set; }

		/// <summary>
		/// These last three carry no attribute, so they follow whatever naming and null settings
		/// the serializer is given.
		/// </summary>
		public ICollection<string> Permissions { get; set; }
		public string Location { get; set; }
		public string AccountId { get; set; }
	}
}

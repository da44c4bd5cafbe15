/*
 * Describes one entry in a document's dependencyFiles list: an id, usage, location, file name,
 * provider and optional embedded content, all kept as strings just as the JSON carries them.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class DependencyFile
	{

		/// <summary>
		/// Each field uses NullValueHandling.Ignore, so a null property is left out when
		/// serialized, and a JSON null leaves the property unset.
		/// </summary>
		[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }

		[JsonProperty("usage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Usage { get; set; }

		[JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Location { get; set; }

		[JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FileName { get; set; }

		[JsonProperty("provider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Provider { get; set; }

		[JsonProperty("embeddedContent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string EmbeddedContent { get; set; }
	}
}

/*
 * Holds the origin and version fields that the metadata models share. Both are nullable and are
 * dropped from JSON output when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class BcmDocumentMetadataBase
	{
		[JsonProperty("origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Origin { get; set; }

		[JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? Version { get; set; }
	}
}

/*
 * Request body for the PUT to a document's metadata versions. It carries the document JSON as a
 * string, the latest metadata with its timestamp, and the current metadata with only origin and
 * version.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class UpdateDocumentWithMetadataInput
	{
		[JsonProperty("docJson", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string DocJson { get; set; }

		[JsonProperty("latestMetadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public BcmDocumentMetadata LatestMetadata { get; set; }

		[JsonProperty("currentMetadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public BcmDocumentMetadataBase CurrentMetadata { get; set; }
	}
}

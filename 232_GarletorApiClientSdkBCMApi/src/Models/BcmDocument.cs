/*
 * Full document record returned by the metadata query. It adds content, a document id and
 * dependency files to the inherited origin, version and timestamp.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class BcmDocument : BcmDocumentMetadata
	{
		[JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Content { get; set; }


		[JsonProperty("documentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string DocumentId { get; set; }

		/// <summary>
		/// The JSON key is dependencyFiles, and a missing or null key leaves the collection null.
		/// </summary>
		[JsonProperty("dependencyFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<DependencyFile> DependancyFiles { get; set; }
	}
}

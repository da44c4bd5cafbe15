/*
 * JSON model of one stored file as returned after upload: name, status, unzip status, extension,
 * encoding, size, sandbox and deleted flags, storage origin, id and any linked files.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Responses
{
	public class FileResponse
	{
		[JsonProperty("fileName")]
		public string FileName { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }

		[JsonProperty("unzipStatus")]
		public string UnzipStatus { get; set; }

		[JsonProperty("extension")]
		public string Extension { get; set; }

		[JsonProperty("encoding")]
		public string Encoding { get; set; }

		[JsonProperty("size")]
		public int Size { get; set; }

		[JsonProperty("sandbox")]
		public bool IsSandbox { get; set; }

		[JsonProperty("storageOrigin")]
		public string StorageOrigin { get; set; }

		/// <summary>
		/// Linked files as AssociatedFilesResponse items; Json.NET leaves this null when the key is
		/// absent from the reply.
		/// </summary>
		[JsonProperty("associatedFiles")]
		public List<AssociatedFilesResponse> AssociatedFiles { get; set; }

		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("deleted")]
		public bool Deleted { get; set; }
	}
}

/*
 * JSON model for one file linked to a stored file, giving its id, name, status, extension and
 * encoding.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Responses
{
	public class AssociatedFilesResponse
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("fileName")]
		public string FileName { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }

		[JsonProperty("extension")]
		public string Extension { get; set; }

		[JsonProperty("encoding")]
		public string Encoding { get; set; }
	}
}

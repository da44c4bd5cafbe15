/*
 * JSON model of an upload reply, listing each stored file as a FileResponse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Responses
{
	public class UploadFileResponse
	{
		[JsonProperty("storedFiles")]
		public List<FileResponse> StoredFiles { get; set; }
	}
}

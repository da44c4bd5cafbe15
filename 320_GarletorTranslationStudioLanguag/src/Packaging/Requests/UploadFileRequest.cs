/*
 * JSON body for a file upload: session and key values, a callback endpoint with its parameters,
 * the file content, project, filename, encoding, version and whether the server should unzip the
 * file.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Requests
{
	public class UploadFileRequest
	{
		[JsonProperty("SID")]
		public string Sid { get; set; }

		[JsonProperty("apiKey")]
		public string ApiKey { get; set; }

		[JsonProperty("token")]
		public string Token { get; set; }

		[JsonProperty("callbackEndpoint")]
		public string CallBackEndpoint { get; set; }

		[JsonProperty("callbackParameters")]
		public string CallBackParameters { get; set; }

		/// <summary>
		/// Declared as a plain Array, so Json.NET serializes it according to the runtime array type
		/// assigned.
		/// </summary>
		[JsonProperty("file")]
		public Array File { get; set; }

		[JsonProperty("projectId")]
		public string ProjectId { get; set; }

		[JsonProperty("encodedFilename")]
		public string EncodedFilename { get; set; }

		[JsonProperty("encoding")]
		public string Encoding { get; set; }

		[JsonProperty("version")]
		public string Version { get; set; }

		[JsonProperty("unzipFlag")]
		public bool UnzipFile { get; set; }
	}
}

/*
 * Wraps the remote file-management endpoints as blocking calls that all follow one sequence. A
 * method fills a route template from its arguments with ReplaceUrlParameters when the route has
 * placeholders, sends it through SendRequest, and hands a non-success response to HandleError. It
 * then reads the body synchronously and deserializes it into the method's response type. The class
 * declares no fields, so the only state a call relies on is the ApiContext kept by the base class.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.File.To;
using Garletor.LanguageCloud.Contracts.Session.To;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.File
{
	public class RemoteFileServiceClient : AbstractApiClient
	{
		/// <summary>
		/// Leaves Context as the base class sets it, whereas the other constructor assigns the
		/// given ApiContext.
		/// </summary>
		public RemoteFileServiceClient()
		{
		}

		public RemoteFileServiceClient(ApiContext context)
		{
			base.Context = context;
		}

		/// <summary>
		/// The whole list is bound to the single storedFileIds placeholder, so ReplaceUrlParameters
		/// decides how several ids become one path segment; GetStoredFile uses the same route shape
		/// with one id.
		/// </summary>
		public virtual StoredFilesResponse GetStoredFiles(IList storedFileIds)
		{
			string str = "gw-file-management-web/files/{storedFileIds}";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "storedFileIds", storedFileIds }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			// A GET carries no body, so the third argument is null; the null and true arguments
			// after it are the same in every method of these clients.
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				// Execution continues past this call, so if HandleError returns rather than
				// throwing, the error body is still read and deserialized below.
				base.HandleError(httpResponseMessage);
			}
			// Reading .Result blocks the calling thread until the whole body is read, which keeps
			// every method here synchronous.
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			// With both Ignore options, a JSON null or a JSON value equal to the member's default
			// is not assigned, so a member the response type initializes keeps its own value.
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<StoredFilesResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Uses the singular file/ route, like DeleteStoredFile, while the GET methods use files/;
		/// the StoredFileRequest is passed to SendRequest as the PUT body.
		/// </summary>
		public virtual StoredFileResponse UpdateStoredFile(string storedFileId, StoredFileRequest storedFileRequest)
		{
			string str = "gw-file-management-web/file/{storedFileId}";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "storedFileId", storedFileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Put, storedFileRequest, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<StoredFileResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// The route has no placeholders, so it goes to SendRequest unchanged; the caller builds
		/// the multipart content, and the reply is read as the plural StoredFilesResponse.
		/// </summary>
		public virtual StoredFilesResponse UploadFile(MultipartFormDataContent request)
		{
			string str = "gw-file-management-web/files";
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, request, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<StoredFilesResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Sends the UploadTextRequest as a POST body and reads the reply as a single
		/// StoredFileResponse, not the list type returned by UploadFile.
		/// </summary>
		public virtual StoredFileResponse UploadText(UploadTextRequest request)
		{
			string str = "gw-file-management-web/upload-text";
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, request, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<StoredFileResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Same files/{...} route shape as GetStoredFiles, but bound to one id and read as a single
		/// StoredFileResponse.
		/// </summary>
		public virtual StoredFileResponse GetStoredFile(string storedFileId)
		{
			string str = "gw-file-management-web/files/{storedFileId}";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "storedFileId", storedFileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<StoredFileResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// DELETE on the singular file/ route with no body; the reply is read as a GenericResponse
		/// rather than a file record.
		/// </summary>
		public virtual GenericResponse DeleteStoredFile(string storedFileId)
		{
			string str = "gw-file-management-web/file/{storedFileId}";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "storedFileId", storedFileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Delete, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Posts the UploadTokenRequest and reads the reply as a SessionTokenResponse.
		/// </summary>
		public virtual SessionTokenResponse GetUploadToken(UploadTokenRequest uploadTokenRequest)
		{
			string str = "gw-file-management-web/upload-token";
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, uploadTokenRequest, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<SessionTokenResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Takes the ids as one string, so the caller must join several ids before the call, unlike
		/// GetStoredFiles, which takes an IList; the reply is read as a single StoredFileResponse.
		/// </summary>
		public virtual StoredFileResponse ZipStoredFiles(string storedFileIds)
		{
			string str = "gw-file-management-web/files/zip/{storedFileIds}";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "storedFileIds", storedFileIds }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<StoredFileResponse>(responseContent, jsonSerializerSetting);
		}
	}
}

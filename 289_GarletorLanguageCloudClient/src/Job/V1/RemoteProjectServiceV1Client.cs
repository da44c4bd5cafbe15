/*
 * Exposes the project endpoints of the job-management web service as blocking methods. Each one
 * builds a route, sends it through the inherited SendRequest, hands a non-success response to
 * HandleError and deserializes the body with Json.NET. Routes are filled in three ways:
 * ReplaceUrlParameters for ids in braces, a query dictionary passed to SendRequest in ViewProject,
 * and SerializeParameter output appended by AppendToUrl for search forms. Bodies are sent only by
 * ProcessUploadedFiles, PlaceOrder and CreateProject. The projects/{projectId} route serves both
 * ViewProject as a GET and CancelOrder as a DELETE, so the HTTP method alone tells them apart.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;

using Garletor.LanguageCloud.Client.Job.V1;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Job.To.V1;
using Garletor.LanguageCloud.Contracts.Web.To;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.Client.Job.V1 {
	public class RemoteProjectServiceV1Client: AbstractApiClient {

		public RemoteProjectServiceV1Client(): base() {
		}
		
		/// <summary>
		/// As in the job clients, the given context overwrites Context after base() has run.
		/// </summary>
		public RemoteProjectServiceV1Client(ApiContext context): base() {
			Context = context;
		}
		
		/// <summary>
		/// viewType travels as a query value in qParams while projectId fills the route; this is
		/// the only method here that uses the SendRequest overload taking a query dictionary.
		/// </summary>
		public virtual ViewProjectResponseV1 ViewProject(string projectId, ViewProjectRequest request, string viewType) {
			var path = "gw-job-management-web/projects/{projectId}";
			var qParams = new Dictionary<string, string>();
			// Dictionary.Add accepts a null value, so a null viewType is still put into qParams
			// and handed to SendRequest.
			qParams.Add(
				"viewType",
				viewType
			);
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"projectId",
				projectId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Get, null,
				qParams
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewProjectResponseV1>(content, settings);
		}
		
		public virtual SearchTranslationProjectResponseV1 GetTranslationProjects(string profileId, SearchPaginatedTranslationsRequest requestForm) {
			var path = "gw-job-management-web/profiles/{profileId}/projects";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"profileId",
				profileId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			// The search form is serialized and appended after the id has been substituted into
			// the route; since the GET carries no body, the form reaches the server only through
			// the URL.
			path = AppendToUrl(
				path,
				SerializeParameter(
					requestForm
				)
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Get, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV1>(content, settings);
		}
		
		/// <summary>
		/// PUT with the request object as the body to the project's files route; the reply type is
		/// the same FileGenericResponse that RemoveProjectFiles returns.
		/// </summary>
		public virtual FileGenericResponse ProcessUploadedFiles(string projectId, ProcessUploadFilesRequest request) {
			var path = "gw-job-management-web/projects/{projectId}/files";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"projectId",
				projectId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Put, request
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<FileGenericResponse>(content, settings);
		}
		
		public virtual FileGenericResponse RemoveProjectFiles(string projectId, System.Collections.IList fileIds) {
			var path = "gw-job-management-web/projects/{projectId}/files/{fileIds}";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"projectId",
				projectId
			);
			// The whole list goes in as one path value for {fileIds}; ReplaceUrlParameters decides
			// how its items are written into the segment.
			puParams.Add(
				"fileIds",
				fileIds
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			// A DELETE without a body, so the file ids reach the server only through the path.
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Delete, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<FileGenericResponse>(content, settings);
		}
		
		/// <summary>
		/// The route has no placeholder, so the literal path is sent without substitution; the
		/// request becomes the POST body and the reply is the same project view type that
		/// ViewProject returns.
		/// </summary>
		public virtual ViewProjectResponseV1 CreateProject(CreateTemporaryProjectRequestV1 request) {
			var path = "gw-job-management-web/projects";
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Post, request
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewProjectResponseV1>(content, settings);
		}
		
		/// <summary>
		/// GET on the quotes subroute, with the project id in the path as the only input.
		/// </summary>
		public virtual ViewProjectPrices GetProjectPricesForAllQualities(string projectId) {
			var path = "gw-job-management-web/projects/{projectId}/quotes";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"projectId",
				projectId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Get, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewProjectPrices>(content, settings);
		}
		
		/// <summary>
		/// Same route as ViewProject, but sent as a DELETE with no viewType query and no body.
		/// </summary>
		public virtual ViewProjectResponseV1 CancelOrder(string projectId) {
			var path = "gw-job-management-web/projects/{projectId}";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"projectId",
				projectId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Delete, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<ViewProjectResponseV1>(content, settings);
		}
		
		/// <summary>
		/// PUT of the submit request to the orders subroute; unlike CancelOrder, it returns a
		/// GenericResponse rather than a project view.
		/// </summary>
		public virtual GenericResponse PlaceOrder(string projectId, SubmitProjectRequest request) {
			var path = "gw-job-management-web/projects/{projectId}/orders";
			var puParams = new Dictionary<string, object>();
			puParams.Add(
				"projectId",
				projectId
			);

			path = ReplaceUrlParameters(
				path,
				puParams
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Put, request
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<GenericResponse>(content, settings);
		}
		
		/// <summary>
		/// Unfiltered GET on the projects collection, deserialized into the same search result type
		/// that GetTranslationProjects and AdminGetProjects use.
		/// </summary>
		public virtual SearchTranslationProjectResponseV1 GetProjects() {
			var path = "gw-job-management-web/projects";
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Get, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV1>(content, settings);
		}
		
		public virtual SearchTranslationProjectResponseV1 AdminGetProjects(AdminSearchProjectRequest searchProject) {
			var path = "gw-job-management-web/admin/projects";
			// The admin route has no placeholders, so the serialized search object is appended
			// directly without any path substitution.
			path = AppendToUrl(
				path,
				SerializeParameter(
					searchProject
				)
			);
			HttpResponseMessage responseMessage = SendRequest(
				path,
				HttpMethod.Get, null
			);
			if (!responseMessage.IsSuccessStatusCode) {
				HandleError(responseMessage);
			}
	
			// .Result blocks until the body is fully read; with both Ignore settings, JSON nulls
			// and default values leave the target members as the constructor left them.
			var content = responseMessage.Content.ReadAsStringAsync().Result;
			var settings = new JsonSerializerSettings {
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};

			return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV1>(content, settings);
		}
	}
}

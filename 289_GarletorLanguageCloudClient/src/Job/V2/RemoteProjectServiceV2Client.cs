/*
 * Wraps the project endpoints under gw-job-management-web as blocking calls. Each method builds a
 * relative URL, passes path placeholders to ReplaceUrlParameters, and may append serialized query
 * data before handing the verb and any body to the inherited SendRequest. A failed status goes to
 * HandleError before anything is parsed. Otherwise the body is read synchronously and deserialized
 * by Json.NET into the method's response type, with null and default values skipped. Several
 * operations share one URL and differ only in HTTP verb, so the verb alone selects the server
 * action; no state is kept between calls apart from Context.
 */
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Job.To.V2;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Job.V2
{
    /// <summary>
    /// Every operation is virtual, so a subclass can replace one call and keep the rest.
    /// </summary>
    public class RemoteProjectServiceV2Client : AbstractApiClient
    {
        /// <summary>
        /// Assigns nothing, so Context stays at whatever the base class gives it until it is set
        /// elsewhere.
        /// </summary>
        public RemoteProjectServiceV2Client() {}

        public RemoteProjectServiceV2Client(ApiContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Reads one project: projectId is substituted into the path, while viewType travels as a
        /// query entry rather than a path segment.
        /// </summary>
        public virtual ViewProjectResponseV2 ViewProject(string projectId, ViewProjectRequest request, string viewType)
        {
            // CancelOrder uses this same path with DELETE, so only the verb separates reading a
            // project from cancelling it.
            var relativeUrl = "gw-job-management-web/projects/{projectId}";
            var queries = new Dictionary<string, string> { { "viewType", viewType } };
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            // The null argument means the GET carries no body; the queries map is the fourth
            // argument.
            var response = SendRequest(relativeUrl, HttpMethod.Get, null, queries);
            // Failed statuses are handed to HandleError before any parsing takes place.
            if (!response.IsSuccessStatusCode) HandleError(response);
            // .Result blocks the calling thread until the whole body is buffered as a string, so
            // the method is synchronous end to end.
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            // With both Ignore flags, a JSON member whose value is null or its type default is
            // skipped rather than assigned. For example, "count": 0 or "name": null leaves that
            // property at its initializer instead of overwriting it.
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            // An empty body or the JSON literal null yields a null result rather than an
            // exception.
            return JsonConvert.DeserializeObject<ViewProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// Lists the projects of one profile; paging and filter values from requestForm travel in
        /// the URL because this GET sends no body.
        /// </summary>
        public virtual SearchTranslationProjectResponseV2 GetTranslationProjects(string profileId, SearchPaginatedTranslationsRequest requestForm)
        {
            var relativeUrl = "gw-job-management-web/profiles/{profileId}/projects";
            var urlParams = new Dictionary<string, object> { { "profileId", profileId } };
            // The placeholder is replaced on the bare path first, and the serialized form is
            // appended only afterwards.
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            // SerializeParameter turns requestForm into text, and AppendToUrl attaches it to the
            // already resolved path.
            relativeUrl = AppendToUrl(relativeUrl, SerializeParameter(requestForm));
            var response = SendRequest(relativeUrl, HttpMethod.Get);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// PUTs the request as the body to the project's files collection; the answer is a
        /// FileGenericResponse, not the project view.
        /// </summary>
        public virtual FileGenericResponse ProcessUploadedFiles(string projectId, ProcessUploadFilesRequest request)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/files";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Put, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<FileGenericResponse>(jsonResults, deserializeSettings);
        }
        
        /// <summary>
        /// DELETE with no body, so everything that identifies the files must fit into the path.
        /// </summary>
        public virtual FileGenericResponse RemoveProjectFiles(string projectId, IList fileIds)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/files/{fileIds}";
            // The whole fileIds list is given as one object value for the {fileIds} placeholder;
            // how it becomes a path segment is up to ReplaceUrlParameters.
            var urlParams = new Dictionary<string, object> { { "projectId", projectId }, { "fileIds", fileIds } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Delete);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<FileGenericResponse>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// POSTs to the collection root, which has no placeholders, so ReplaceUrlParameters is not
        /// called; the reply is parsed as the new project's view.
        /// </summary>
        public virtual ViewProjectResponseV2 CreateProject(CreateTemporaryProjectRequestV2 request)
        {
            var relativeUrl = "gw-job-management-web/projects";
            var response = SendRequest(relativeUrl, HttpMethod.Post, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// DELETE on the same path that ViewProject reads with GET, and the reply is parsed into
        /// the same ViewProjectResponseV2 type.
        /// </summary>
        public virtual ViewProjectResponseV2 CancelOrder(string projectId)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Delete);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// PUTs the request body to the project's orders path and reads back only a
        /// GenericResponse, not the updated project.
        /// </summary>
        public virtual GenericResponse PlaceOrder(string projectId, SubmitProjectRequest request)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/orders";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Put, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<GenericResponse>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// GET on the collection root with no profile and no query. CreateProject targets the same
        /// URL with POST.
        /// </summary>
        public virtual SearchTranslationProjectResponseV2 GetProjects()
        {
            var relativeUrl = "gw-job-management-web/projects";
            var response = SendRequest(relativeUrl, HttpMethod.Get);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// Admin listing: the path has no placeholders, so only AppendToUrl is applied, adding the
        /// serialized search criteria.
        /// </summary>
        public virtual SearchTranslationProjectResponseV2 AdminGetProjects(AdminSearchProjectRequest searchProject)
        {
            var relativeUrl = "gw-job-management-web/admin/projects";
            relativeUrl = AppendToUrl(relativeUrl, SerializeParameter(searchProject));
            var response = SendRequest(relativeUrl, HttpMethod.Get);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// POST on the file-details path creates entries. UpdateFileDetails uses the identical URL
        /// with PUT, so the verb decides between add and update.
        /// </summary>
        public virtual ViewProjectResponseV2 AddFileDetails(string projectId, AddFilesDetailsRequestV2 request)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/file-details";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Post, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewProjectResponseV2>(jsonResults, deserializeSettings);
        }
        
        /// <summary>
        /// PUT counterpart of AddFileDetails; both return the project view rather than the
        /// individual details.
        /// </summary>
        public virtual ViewProjectResponseV2 UpdateFileDetails(string projectId, UpdateFilesDetailsRequestV2 request)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/file-details";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Put, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewProjectResponseV2>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// Mirrors RemoveProjectFiles with a list placed into the path, but targets file-details
        /// and parses a FileDetailsGenericResponse.
        /// </summary>
        public virtual FileDetailsGenericResponse RemoveFileDetails(string projectId, IList fileDetailsIds)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/file-details/{fileDetailsIds}";
            // Both values go into one map, so both placeholders are resolved in a single
            // ReplaceUrlParameters call.
            var urlParams = new Dictionary<string, object> { { "projectId", projectId }, { "fileDetailsIds", fileDetailsIds } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Delete);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<FileDetailsGenericResponse>(jsonResults, deserializeSettings);
        }
        
        /// <summary>
        /// PUT with no body: the project is identified only by the path, and the reply is a
        /// GenericResponse.
        /// </summary>
        public virtual GenericResponse SubmitOrderForQuote(string projectId)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/submit-quote";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Put);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<GenericResponse>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// PUT with no body, yet the reply is parsed as the list-shaped
        /// SearchTranslationProjectResponseV2 rather than a single project view.
        /// </summary>
        public virtual SearchTranslationProjectResponseV2 SplitProject(string projectId)
        {
            var relativeUrl = "gw-job-management-web/projects/{projectId}/split";
            var urlParams = new Dictionary<string, object> { { "projectId", projectId } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Put);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<SearchTranslationProjectResponseV2>(jsonResults, deserializeSettings);
        }
    }
}

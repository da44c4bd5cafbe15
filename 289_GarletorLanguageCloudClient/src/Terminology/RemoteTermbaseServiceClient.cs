/*
 * Manages termbases and their terminology imports on the terminology gateway. Termbases can be
 * created, listed, fetched or deleted by id, and their concepts can be deleted. Imports are posted
 * against a termbase, listed, and looked up one at a time by termbase and import id. Every method
 * builds a relative path, fills any {termbaseId} or {importId} placeholders from a dictionary, and
 * sends the request. A non-success status is routed to HandleError, and the synchronously read
 * body is then deserialized with nulls and default values skipped.
 */
using System.Collections.Generic;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Terminology.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Terminology
{
    /// <summary>
    /// Every request method is virtual, so a subclass can replace individual calls.
    /// </summary>
    public class RemoteTermbaseServiceClient : AbstractApiClient
    {
        public RemoteTermbaseServiceClient()
            : base()
        {}

        public RemoteTermbaseServiceClient(ApiContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Posts to the same path that FindTermbases reads with GET; only the HTTP method separates
        /// creating from listing.
        /// </summary>
        public virtual Contracts.Terminology.To.ViewTermbaseResponse CreateTermbase(Contracts.Terminology.To.CreateTermbaseRequest request)
        {
            var url = "gw-terminology-web/termbases";

            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, request, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            // Result blocks the calling thread until the whole body has been read.
            var json = response.Content.ReadAsStringAsync().Result;

            // JSON nulls and values equal to a member's default are not assigned, so such members
            // keep what the response type initializes them to.
            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewTermbaseResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Terminology.To.ViewTermbaseResponse FindTermbase(string termbaseId)
        {
            // FindTermbase and DeleteTermbase share this path template and differ only in their
            // HTTP method and response type.
            var url = "gw-terminology-web/termbases/{termbaseId}";
            var urlParams = new Dictionary<string, object>();

            urlParams.Add("termbaseId", termbaseId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewTermbaseResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Takes no filter: the GET sends no body, headers or query string, and the reply is read
        /// as the plural ViewTermbasesResponse.
        /// </summary>
        public virtual Contracts.Terminology.To.ViewTermbasesResponse FindTermbases()
        {
            var url = "gw-terminology-web/termbases";

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewTermbasesResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Terminology.To.DeleteTermbaseGenericResponse DeleteTermbase(string termbaseId)
        {
            var url = "gw-terminology-web/termbases/{termbaseId}";
            var urlParams = new Dictionary<string, object>();

            urlParams.Add("termbaseId", termbaseId);

            url = ReplaceUrlParameters(url, urlParams);

            // Sends a DELETE with no body, and the reply is read as a
            // DeleteTermbaseGenericResponse rather than as a termbase view.
            var response = SendRequest(url, System.Net.Http.HttpMethod.Delete, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.DeleteTermbaseGenericResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Deletes under the concepts sub-path of one termbase, yet reads the reply as a
        /// ViewTermbaseResponse, as FindTermbase does.
        /// </summary>
        public virtual Contracts.Terminology.To.ViewTermbaseResponse DeleteConcepts(string termbaseId)
        {
            var url = "gw-terminology-web/termbases/{termbaseId}/concepts";
            var urlParams = new Dictionary<string, object>();

            urlParams.Add("termbaseId", termbaseId);

            // The id is substituted before the trailing concepts segment, so the DELETE path is
            // scoped to that termbase.
            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Delete, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewTermbaseResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Terminology.To.ViewImportResponse ImportTerminology(string termbaseId, Contracts.Terminology.To.ImportTerminologyRequest request)
        {
            // ImportTerminology and FindImports share this path: this method POSTs the import
            // request to it, and FindImports reads it with GET.
            var url = "gw-terminology-web/termbases/{termbaseId}/imports";
            var urlParams = new Dictionary<string, object>();

            urlParams.Add("termbaseId", termbaseId);

            url = ReplaceUrlParameters(url, urlParams);

            // The import request is the POST body, and the reply is a single ViewImportResponse,
            // the same type GetImportStatus returns.
            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, request, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewImportResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Terminology.To.ViewImportResponse GetImportStatus(string termbaseId, string importId)
        {
            var url = "gw-terminology-web/termbases/{termbaseId}/imports/{importId}";
            var urlParams = new Dictionary<string, object>();

            // Each key matches its placeholder in the path above; Dictionary.Add would throw
            // ArgumentException if a key were added twice.
            urlParams.Add("termbaseId", termbaseId);
            urlParams.Add("importId", importId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            // Result blocks the calling thread until the body has been read.
            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewImportResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Returns the plural ViewImportsResponse for one termbase, and the GET carries no body.
        /// </summary>
        public virtual Contracts.Terminology.To.ViewImportsResponse FindImports(string termbaseId)
        {
            var url = "gw-terminology-web/termbases/{termbaseId}/imports";
            var urlParams = new Dictionary<string, object>();

            urlParams.Add("termbaseId", termbaseId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Terminology.To.ViewImportsResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}

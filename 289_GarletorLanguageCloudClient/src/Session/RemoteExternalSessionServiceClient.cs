/*
 * Creates, reads and destroys external sessions on the session gateway, with each call carrying
 * the caller's SID as a request header. Create sends a PUT with the create request as its body.
 * Get serializes its provider request into the URL of a GET. Destroy sends the same provider
 * request type as the body of a DELETE. Unlike the other clients in these files, all three pass a
 * headers dictionary and false as the last SendRequest argument.
 */
using System.Collections.Generic;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Session.To;
using Garletor.LanguageCloud.Contracts.Web.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Session
{
    public class RemoteExternalSessionServiceClient : AbstractApiClient
    {
        public RemoteExternalSessionServiceClient()
            : base()
        {}

        public RemoteExternalSessionServiceClient(ApiContext context)
        {
            Context = context;
        }

        public virtual Contracts.Web.To.GenericResponse Create(string SID, Contracts.Session.To.ExternalSessionCreateRequest request)
        {
            var url = "gw-session-web/session/external/create";
			// A new dictionary is built for each call, so the SID header is never shared between
			// requests; with a single entry, Add cannot hit a duplicate key.
			var headers = new Dictionary<string,string>();
			headers.Add("SID", SID);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Put, request, headers, false);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Web.To.GenericResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Session.To.SessionTokenResponse Get(string SID, Contracts.Session.To.ProviderRequest request)
        {
            var url = "gw-session-web/session/external";
			var headers = new Dictionary<string,string>();
			headers.Add("SID", SID);
            // The request's serialized form is appended to the path, since the GET below sends no
            // body.
            url = AppendToUrl(url, SerializeParameter(request));

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, headers, false);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Session.To.SessionTokenResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Web.To.GenericResponse Destroy(string SID, Contracts.Session.To.ProviderRequest request)
        {
            var url = "gw-session-web/session/external";
			var headers = new Dictionary<string,string>();
			headers.Add("SID", SID);

            // Here the provider request travels as the DELETE body, whereas Get puts the same
            // request type into the URL.
            var response = SendRequest(url, System.Net.Http.HttpMethod.Delete, request, headers, false);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Web.To.GenericResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}

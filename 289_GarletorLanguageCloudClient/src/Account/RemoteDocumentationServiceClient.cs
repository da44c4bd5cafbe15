/*
 * Wraps two documentation routes on the account gateway as blocking calls with the same pipeline
 * as the other remote clients: build a route, send it through SendRequest, pass a non-success
 * response to HandleError, then read and deserialize the body with Newtonsoft.Json. One call reads
 * the documentation of a single service by id. The other posts an empty request that triggers
 * regeneration and returns a GenericResponse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Documentation;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Account
{
    public class RemoteDocumentationServiceClient : AbstractApiClient
    {
        public RemoteDocumentationServiceClient()
        {
        }

        /// <summary>
        /// Stores the context that every request from this instance goes through.
        /// </summary>
        public RemoteDocumentationServiceClient(ApiContext context)
        {
            Context = context;
        }

		///<summary>
		/// That operation is used for getting the documentation for a specific Service.
		///</summary>
        public virtual ServiceDoc GetServiceDocumentation(string serviceId)
        {
            // The `{serviceId}` placeholder must match the dictionary key added below for
            // ReplaceUrlParameters to fill it.
            string resource = "gw-account-web/serviceDoc/{serviceId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("serviceId", serviceId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Get,null,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            // Deserialized directly into ServiceDoc rather than a wrapper response type.
            return JsonConvert.DeserializeObject<ServiceDoc>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Regenerates the documentation paths for all services where documentation is defined in the DocumentationRepository
		///</summary>
        public virtual GenericResponse AdminGenerateDocumentation()
        {
            // No placeholder and no query; the POST itself triggers the regeneration.
            string resource = "gw-account-web/documentation";
            // A null body is sent, so the call takes no input beyond the route and the inherited
            // Context.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Post,null,null,true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }
            string responseContent = response.Content.ReadAsStringAsync().Result;
            var jsonDeserializerSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonDeserializerSettings);
        }

	}
}

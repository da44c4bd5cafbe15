/*
 * Wraps API key creation, lookup, listing, update, regeneration and revocation on the account
 * gateway as blocking calls. Four of the methods share the `keys/{keyId}` route and differ only by
 * verb: GET reads a key, PUT updates it, POST regenerates it and DELETE revokes it. Listing either
 * serializes a search request into the query or fills a user placeholder and adds a status
 * parameter. Every call uses the same pipeline: SendRequest, then HandleError on a non-success
 * status, then a synchronous body read and Newtonsoft.Json deserialization.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account;
using Garletor.LanguageCloud.Contracts.Account.To;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Account
{
    /// <summary>
    /// Relies on the inherited Context for every request, so an ApiContext must be set through the
    /// constructor or the property first.
    /// </summary>
    public class RemoteApiKeyServiceClient : AbstractApiClient
    {
        public RemoteApiKeyServiceClient()
        {
        }

        /// <summary>
        /// Stores the context for all later calls on this instance.
        /// </summary>
        public RemoteApiKeyServiceClient(ApiContext context)
        {
            Context = context;
        }

		///<summary>
		/// Create an API key.
		///</summary>
        public virtual ViewApiKeyResponse CreateApiKey(CreateApiKeyRequest apiKey)
        {
            // Same collection route as GetAccountApiKeys; POST with a body creates, while GET with
            // a query lists.
            string resource = "gw-account-web/keys";
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Post,apiKey,null,true);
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
            return JsonConvert.DeserializeObject<ViewApiKeyResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Revoke an API key given API key identifier.
		///</summary>
        public virtual GenericResponse RevokeKey(string keyId)
        {
            // DELETE on this route revokes the key; RegenerateKey, GetApiKey and UpdateApiKey
            // reuse the same template with other verbs.
            string resource = "gw-account-web/keys/{keyId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("keyId", keyId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // No body is sent; the key id in the route identifies what is revoked.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Delete,null,null,true);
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

		///<summary>
		/// Get a list of API keys restricted by search request parameters.
		///</summary>
        public virtual ViewApiKeysResponse GetAccountApiKeys(SearchApiKeysRequest searchApiKeysRequest)
        {
	        string resource = "gw-account-web/keys";
	        // The search request is serialized into the query so that GET needs no body.
	        resource = AppendToUrl(resource, SerializeParameter(searchApiKeysRequest));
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
			return JsonConvert.DeserializeObject<ViewApiKeysResponse>(responseContent, jsonDeserializerSettings);
		}

		///<summary>
		/// Get a list of user's keys optionally filtered by status.
		///</summary>
        public virtual ViewApiKeysResponse GetUserKeys(string userId, string status)
        {
            // The placeholder sits directly after the prefix with no `user/` segment, so it must
            // match the `userId` key added below.
            string resource = "gw-account-web/{userId}/keys";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("userId", userId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // Runs after placeholder replacement, so the status parameter is added to an
            // already-filled route; status is passed through as given.
            resource = AppendParamToUrl(resource, "status", status);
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
            return JsonConvert.DeserializeObject<ViewApiKeysResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Regenerate an API key.
		///</summary>
        public virtual ViewApiKeyResponse RegenerateKey(string keyId, bool sendEmail)
        {
            string resource = "gw-account-web/keys/{keyId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("keyId", keyId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // `bool.ToString()` yields `True` or `False`, so ToLower sends `true` or `false`
            // instead.
            resource = AppendParamToUrl(resource, "sendEmail", sendEmail.ToString().ToLower());
            // POST with a null body; the key id and the sendEmail flag in the URL are the only
            // inputs.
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
            return JsonConvert.DeserializeObject<ViewApiKeyResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Get an API key.
		///</summary>
        public virtual ViewApiKeyResponse GetApiKey(string keyId)
        {
            string resource = "gw-account-web/keys/{keyId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("keyId", keyId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // Plain GET on the shared key route returns the single key view.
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
            return JsonConvert.DeserializeObject<ViewApiKeyResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Update an API key.
		///</summary>
        public virtual ViewApiKeyResponse UpdateApiKey(string keyId, CreateApiKeyRequest request)
        {
            string resource = "gw-account-web/keys/{keyId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("keyId", keyId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // PUT reuses CreateApiKeyRequest as the update body, so the same shape serves both
            // create and update.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Put,request,null,true);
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
            return JsonConvert.DeserializeObject<ViewApiKeyResponse>(responseContent, jsonDeserializerSettings);
        }

	}
}

/*
 * Wraps account creation, lookup, update and deletion on the account gateway as blocking calls.
 * Each method builds a route, fills the `{accountId}` placeholder where there is one, and sends
 * the request through the inherited SendRequest with the verb that picks the operation. A
 * non-success status is passed to HandleError, and the body is then read synchronously and
 * deserialized with Newtonsoft.Json. Two route families are used: `accounts/{accountId}` for get,
 * update and DeleteAccountDistributed, and `admin/accounts/{accountId}` for DeleteAccount and
 * AdminUpdateAccount.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account.To;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Account
{
    /// <summary>
    /// Shares the base class pipeline with the other remote clients; only the routes, verbs and
    /// response types differ.
    /// </summary>
    public class RemoteAccountServiceClient : AbstractApiClient
    {
        /// <summary>
        /// Leaves Context unset here; assign it before calling any method.
        /// </summary>
        public RemoteAccountServiceClient()
        {
        }

        public RemoteAccountServiceClient(ApiContext context)
        {
            Context = context;
        }

		///<summary>
		/// Create account.
		///</summary>
        public virtual ViewAccountResponse CreateAccount(Contracts.Account.Account account)
        {
            // Collection route with no placeholder, because the new account's data travels only in
            // the POST body.
            string resource = "gw-account-web/accounts";
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Post,account,null,true);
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
            return JsonConvert.DeserializeObject<ViewAccountResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Get account given an account identifier.
		///</summary>
        public virtual ViewAccountResponse GetAccount(string accountId)
        {
            string resource = "gw-account-web/accounts/{accountId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("accountId", accountId);
            // The single key `accountId` fills the one placeholder; a null or empty id is passed
            // on unchanged.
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
            return JsonConvert.DeserializeObject<ViewAccountResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Updates an account, where the targeted account is the same as the account associated with the credentials used for calling the API.
		///</summary>
        public virtual ViewAccountResponse UpdateAccount(string accountId, Contracts.Account.Account account)
        {
            string resource = "gw-account-web/accounts/{accountId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("accountId", accountId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // PUT sends the whole account object as the body to the same route that GetAccount
            // reads.
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Put,account,null,true);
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
            return JsonConvert.DeserializeObject<ViewAccountResponse>(responseContent, jsonDeserializerSettings);
        }

        /// <summary>
        /// Uses the non-admin route with DELETE, while DeleteAccount below targets the admin route;
        /// the two deletions therefore reach different endpoints.
        /// </summary>
        public virtual GenericResponse DeleteAccountDistributed(string accountId)
        {
            string resource = "gw-account-web/accounts/{accountId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("accountId", accountId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            // DELETE carries no body, so the account id in the route is the only input.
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
            // Deletion results come back as GenericResponse rather than an account view.
            return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonDeserializerSettings);
        }

		///<summary>
		/// Delete account.
		///</summary>
        public virtual GenericResponse DeleteAccount(string accountId)
        {
            // Admin route shared with AdminUpdateAccount; the verb alone separates delete from
            // update.
            string resource = "gw-account-web/admin/accounts/{accountId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("accountId", accountId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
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
		/// Updates an account, including the credit top-up threshold value.
		///</summary>
        public virtual ViewAccountResponse AdminUpdateAccount(string accountId, Contracts.Account.Account account)
        {
            // Same admin route as DeleteAccount, but PUT with the account as the body.
            string resource = "gw-account-web/admin/accounts/{accountId}";
            Dictionary<string, object> _urlParameters = new Dictionary<string, object>();
            _urlParameters.Add("accountId", accountId);
            resource = ReplaceUrlParameters(resource, _urlParameters);
            HttpResponseMessage response =  SendRequest(resource,HttpMethod.Put,account,null,true);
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
            // Returns the updated account as ViewAccountResponse, like the non-admin
            // UpdateAccount.
            return JsonConvert.DeserializeObject<ViewAccountResponse>(responseContent, jsonDeserializerSettings);
        }

	}
}

/*
 * Wraps three account gateway calls about subscriptions: fetching one by its id, an admin lookup
 * of the subscription under an account id, and a POST that checks a subscription authorization
 * request. Each method builds a relative path and substitutes any path placeholder from a
 * dictionary. It then sends the request through the inherited SendRequest and routes a non-success
 * status to HandleError. Finally it reads the body synchronously and deserializes it with null and
 * default values skipped.
 */
using System.Collections.Generic;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account.To;
using Garletor.LanguageCloud.Contracts.Web.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Account
{
    public class RemoteSubscriptionServiceClient : AbstractApiClient
    {
        public RemoteSubscriptionServiceClient()
            : base()
        {}

        public RemoteSubscriptionServiceClient(ApiContext context)
        {
            Context = context;
        }

        public virtual Contracts.Account.To.SubscriptionResponse GetSubscriptionById(string subscriptionId)
        {
            var url = "gw-account-web/subscriptions/{subscriptionId}";
            var urlParams = new Dictionary<string, object>();

            // The explicit object cast only matches the dictionary's value type; the string itself
            // is stored unchanged.
            urlParams.Add("subscriptionId", (object)subscriptionId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Account.To.SubscriptionResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Takes an account id, not a subscription id: the path nests subscriptions under
        /// admin/accounts/{accountId}, and the reply is still read as a single
        /// SubscriptionResponse.
        /// </summary>
        public virtual Contracts.Account.To.SubscriptionResponse AdminGetSubscription(string accountId)
        {
            var url = "gw-account-web/admin/accounts/{accountId}/subscriptions";
            var urlParams = new Dictionary<string, object>();

            urlParams.Add("accountId", (object)accountId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Account.To.SubscriptionResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Web.To.GenericResponse CheckSubscriptionAuthorization(Contracts.Account.To.SubscriptionAuthorizationRequest subscriptionAuthorizationRequest)
        {
            var url = "gw-account-web/authorizations";

            // The authorization request object is passed as the POST body; no path parameters or
            // extra headers are added.
            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, subscriptionAuthorizationRequest, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            // The reply is read as a GenericResponse from the web contracts rather than as an
            // account type.
            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Web.To.GenericResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}

/*
 * Calls Language Cloud gateway endpoints for login, API key validation and subscription lookup
 * through the inherited request helpers. Each method fills URL placeholders with
 * ReplaceUrlParameters, sends with SendRequest, and blocks on .Result to read the JSON body into
 * dynamic objects. Error responses go to HandleError, except where a method turns them into a
 * plain return value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace Garletor.LanguageCloud.Common
{
    /// <summary>
    /// Helper Api Client
    /// </summary>
    public class HelperApiClient : AbstractApiClient
    {
        #region API

        /// <summary>
        /// Refreshes session id
        /// </summary>
        /// <returns>session id</returns>
        public string RefreshSessionId()
        {
            // The login call carries an empty profileType parameter.
            var parameters = new Dictionary<string, string>();
            parameters.Add("profileType", string.Empty);

            // Posts the email and password held by ApiContext.Current.
            var response = SendRequest("gw-identity-web/login", HttpMethod.Post, new { username = ApiContext.Current.Email, password = ApiContext.Current.Password }, parameters, false);

            if (response.IsSuccessStatusCode)
            {
                var tokenJson = response.Content.ReadAsStringAsync().Result;
                dynamic jsonObj = JsonConvert.DeserializeObject(tokenJson);
                // Takes the token field from the parsed body; if the field is absent, dynamic
                // access gives null.
                return jsonObj.token;
            }

            // A failed login is not raised, so callers get an empty string instead of a token.
            return string.Empty;
        }

        /// <summary>
        /// Determines whether given api key is valid
        /// </summary>
        /// <param name="apiKey">api key</param>
        /// <returns>valid or not</returns>
        public bool IsValidApiKey(string apiKey)
        {
            var apiUrl = "gw-account-web/keys/{keyValue}/valid";
            var parameters = new Dictionary<string, object>();
            // The key is escaped before it goes into the path, so characters such as / or + cannot
            // change the route.
            parameters.Add("keyValue", System.Uri.EscapeDataString(apiKey));

            apiUrl = ReplaceUrlParameters(apiUrl, parameters);

            var response = SendRequest(apiUrl, HttpMethod.Get, null, null, false);
            if (!response.IsSuccessStatusCode)
            {
                // A 404 means the key is unknown and yields false; other failures go to
                // HandleError.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }
                HandleError(response);
            }

            var valueJson = response.Content.ReadAsStringAsync().Result;
            dynamic jsonObj = JsonConvert.DeserializeObject(valueJson);
            // A successful response counts as valid only when its body has an apiKey field.
            return jsonObj.apiKey != null;
        }

        /// <summary>
        /// Gets subscription Obj
        /// </summary>
        /// <param name="subscriptionId">subscription id</param>
        /// <returns>subscription object</returns>
        public dynamic GetSubscriptionObj(string subscriptionId)
        {
            var apiUrl = "gw-account-web/subscriptions/{subscriptionId}";
            var parameters = new Dictionary<string, object>();
            parameters.Add("subscriptionId", subscriptionId);

            apiUrl = ReplaceUrlParameters(apiUrl, parameters);

            var response = SendRequest(apiUrl, HttpMethod.Get, null, null, true);
            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var valueJson = response.Content.ReadAsStringAsync().Result;
            // Returns the parsed JSON untyped, so callers read its fields dynamically.
            return JsonConvert.DeserializeObject(valueJson);
        }

        #endregion API
    }
}

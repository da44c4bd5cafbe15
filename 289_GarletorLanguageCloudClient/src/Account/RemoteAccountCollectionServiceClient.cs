/*
 * Reads account reference data (languages, a single language, countries and states) from the
 * gw-account-web service over HTTP. Each method builds a relative URL and fills it in one of two
 * ways: path placeholders through ReplaceUrlParameters, or a query value through AppendParamToUrl.
 * It then sends a GET through the inherited SendRequest and passes a non-success response to
 * HandleError. Finally it reads the body synchronously and deserializes it with Newtonsoft.Json
 * into the method's response type. The only state set in this class is the inherited Context,
 * which the second constructor assigns.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account;
using Garletor.LanguageCloud.Contracts.Account.To;

namespace Garletor.LanguageCloud.Client.Account
{
    public class RemoteAccountCollectionServiceClient : AbstractApiClient
    {
        /// <summary>
        /// Leaves Context to the base class or to a later assignment; nothing is set here.
        /// </summary>
        public RemoteAccountCollectionServiceClient()
        {
        }

        /// <summary>
        /// Stores the given context in the inherited Context property for the requests made through
        /// the base class.
        /// </summary>
        public RemoteAccountCollectionServiceClient(ApiContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Lists languages, with the active argument forwarded unchanged as the "active" query
        /// parameter. How a null or empty value is written into the URL is decided by
        /// AppendParamToUrl.
        /// </summary>
        public virtual LanguagesResponse GetLanguages(string active)
        {
            string url = "gw-account-web/language";
            url = AppendParamToUrl(url, "active", active);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            // A failed status goes to HandleError first. The body is read only after HandleError
            // returns, so any other outcome depends on what that method does.
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            // Result blocks the calling thread until the whole response body has been read as a
            // string.
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            // During deserialization, JSON values that are null or equal to a member's default are
            // skipped rather than assigned. Such properties keep whatever value the response
            // type's own initialization gives them.
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<LanguagesResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Fetches one language by id; the id becomes the {languageId} segment of the path.
        /// </summary>
        public virtual LanguageResponse GetLanguage(string id)
        {
            string url = "gw-account-web/language/{languageId}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("languageId", id);
            // The dictionary key must match the placeholder name in braces exactly, here
            // languageId, for the segment to be filled.
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<LanguageResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Same flow as GetLanguage, with the country id filling the {countryId} placeholder of the
        /// country path.
        /// </summary>
        public virtual CountryResponse GetCountry(string countryId)
        {
            string url = "gw-account-web/country/{countryId}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("countryId", countryId);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<CountryResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Same flow as GetCountry, with the state id filling the {stateId} placeholder.
        /// </summary>
        public virtual StateResponse GetState(string stateId)
        {
            string url = "gw-account-web/state/{stateId}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("stateId", stateId);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<StateResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Looks up a language by its code rather than its id and returns a single
        /// LanguageResponse, despite the plural method name.
        /// </summary>
        public virtual LanguageResponse GetLanguagesByCode(string code)
        {
            string url = "gw-account-web/language-by-code/{code}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("code", code);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<LanguageResponse>(resultAsString, deserializeSettings);
        }
    }
}

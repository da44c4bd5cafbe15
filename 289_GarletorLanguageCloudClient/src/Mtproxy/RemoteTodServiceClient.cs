/*
 * Calls the machine-translation proxy endpoints under gw-mt-proxy-service-web using the same
 * blocking pattern as the other clients. Each call builds the URL, sends it through the inherited
 * SendRequest, and routes failures to HandleError. It then reads the body synchronously and
 * deserializes it with null and default values skipped. Three operations POST a request object,
 * and one GETs stored results by ids placed in the path.
 */
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Mtproxy.To;
using System.Net.Http;
using System.Collections;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.Client.Mtproxy
{
    public class RemoteTodServiceClient : AbstractApiClient
    {
        /// <summary>
        /// Assigns nothing, so Context keeps whatever the base class gives it.
        /// </summary>
        public RemoteTodServiceClient() {}

        public RemoteTodServiceClient(ApiContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Single-text translation: POSTs the request and parses a SingleTranslationResponse.
        /// </summary>
        public virtual SingleTranslationResponse Translate(TranslationRequest request)
        {
            var relativeUrl = "gw-mt-proxy-service-web/translate";
            var response = SendRequest(relativeUrl, HttpMethod.Post, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<SingleTranslationResponse>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// GET with no body, so the ids list is substituted into the path as one object value for
        /// {resourceIDs}.
        /// </summary>
        public virtual TranslationsDetailsResponse GetMTTranslation(IList resourceIDs)
        {
            var relativeUrl = "gw-mt-proxy-service-web/mt-translation/{resourceIDs}";
            var urlParams = new Dictionary<string, object> { { "resourceIDs", resourceIDs } };
            relativeUrl = ReplaceUrlParameters(relativeUrl, urlParams);
            var response = SendRequest(relativeUrl, HttpMethod.Get);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<TranslationsDetailsResponse>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// POSTs to the same mt-translation base path that GetMTTranslation reads with GET, but
        /// without an id segment.
        /// </summary>
        public virtual MTTranslationResponse MtTranslate(MTTranslationRequest request)
        {
            var relativeUrl = "gw-mt-proxy-service-web/mt-translation";
            var response = SendRequest(relativeUrl, HttpMethod.Post, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<MTTranslationResponse>(jsonResults, deserializeSettings);
        }

        /// <summary>
        /// Batch form of Translate: it POSTs an array request to translations and parses an
        /// ArrayTranslationResponse.
        /// </summary>
        public virtual ArrayTranslationResponse Translations(ArrayTranslationRequest request)
        {
            var relativeUrl = "gw-mt-proxy-service-web/translations";
            var response = SendRequest(relativeUrl, HttpMethod.Post, request);
            if (!response.IsSuccessStatusCode) HandleError(response);
            var jsonResults = response.Content.ReadAsStringAsync().Result;
            var deserializeSettings = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ArrayTranslationResponse>(jsonResults, deserializeSettings);
        }
    }
}

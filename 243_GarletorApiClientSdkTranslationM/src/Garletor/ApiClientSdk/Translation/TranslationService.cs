/*
 * Wraps translation REST endpoints as async methods built on RestClient, UrlBuilder and
 * JsonConvertHelper. Each operation has a pair of overloads: the short one passes
 * CancellationToken.None to the long one. The long one sets a relative path, hands the body to
 * RestClient.SendRequestAsync as a POST or PUT, reads the whole reply as a string and deserializes
 * it into the return type. Only the callback call builds query parameters; the notification calls
 * splice caller strings directly into the path. Each response is disposed by its using block only
 * after its content has been read.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Translation.Model;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Translation
{
    ///<inheritdoc />
    public class TranslationService : ClientBase, ITranslationService
    {
        /// <summary>
        /// Returns machine translation for the provided text and translation engine. If the translation engine determined by the request is non-NMT, the subsequent translation is performed using the NMT_Generic_General engine.
        /// Max size of each content element is 50KB
        /// </summary>
        public Task<TranslationResponseV2> TranslateWithProviders(TranslationRequest body)
        {
            // Convenience overload that adds no behaviour of its own; a call made through it
            // cannot be cancelled.
            return TranslateWithProviders(body, CancellationToken.None);
        }
        /// <summary>
        /// Posts to the v2 translate path and deserializes the reply as TranslationResponseV2. Both
        /// concordance methods share that response type, so a change to it affects all three.
        /// </summary>
        public async Task<TranslationResponseV2> TranslateWithProviders(TranslationRequest body, CancellationToken cancellationToken)
        {
            
            var service = "/translations/v2/translate";

            // ConfigureAwait(false) keeps continuations off the caller's synchronization context,
            // so callers that block on the task do not deadlock on a UI or request context.
            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                // The body is read fully as a string before it is deserialized. Because the return
                // sits inside the using block, the response is disposed only after this await
                // finishes.
                return JsonConvertHelper.TryDeserializeObject<TranslationResponseV2>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                
            }
           
        }

        /// <summary>
        /// Returns search results from translation providers, such as NMT, SMT, or terminology providers.
        /// Max size of each content element is 50KB
        /// </summary>
        public Task<TranslationResponseV2> ConcordanceWithProviders(TranslationRequest body)
        {
            // Forwards with CancellationToken.None.
            return ConcordanceWithProviders(body, CancellationToken.None);
        }
        /// <summary>
        /// Same flow as TranslateWithProviders; only the path differs, pointing at the source-side
        /// concordance route.
        /// </summary>
        public async Task<TranslationResponseV2> ConcordanceWithProviders(TranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v2/concordance";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<TranslationResponseV2>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
           
        }

        /// <summary>
        /// Returns search results from translation providers, such as NMT, SMT, or terminology providers by using target terms.
        /// Max size of each content element is 50KB
        /// </summary>
        public Task<TranslationResponseV2> TranslationsV2TargetConcordanceAsync(TranslationRequest body)
        {
            return TranslationsV2TargetConcordanceAsync(body, CancellationToken.None);
        }
         /// <summary>
         /// Target-side counterpart of ConcordanceWithProviders, with the same request and response
         /// types; only the target-concordance path differs.
         /// </summary>
         public async Task<TranslationResponseV2> TranslationsV2TargetConcordanceAsync(TranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v2/target-concordance";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<TranslationResponseV2>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }

        }

        /// <summary>
        /// Returns the usage statistics across potential providers for a given request.
        /// Max size of each content element is 250KB
        /// </summary>
         public Task<AnalysisResponse> AnalyseWithProviders(TranslationRequest body)
        {
            // Forwards with CancellationToken.None. The size limit in the summary is not checked
            // here, so content of any size is passed to RestClient unchanged.
            return AnalyseWithProviders(body, CancellationToken.None);
        }     
        /// <summary>
        /// Sends a TranslationRequest to the v2 analyse path but returns an AnalysisResponse, whose
        /// results, summary, type and unit may all come back unset.
        /// </summary>
        public async Task<AnalysisResponse> AnalyseWithProviders(TranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v2/analyse";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<AnalysisResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }       
        }

        /// <summary>
        /// Returns the usage statistics across potential providers for a given request.
        /// Max size of each content element is 250KB
        /// </summary>
        public Task<AnalysisResponse> AnalyseWithProvidersV1(TranslationRequest body)
        {
            return AnalyseWithProvidersV1(body, CancellationToken.None);
        }
        

           /// <summary>
           /// Same request and response types as AnalyseWithProviders, but on the v1 path, so one
           /// model has to deserialize the replies of both versions.
           /// </summary>
           public async Task<AnalysisResponse> AnalyseWithProvidersV1(TranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v1/analyse";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                   return JsonConvertHelper.TryDeserializeObject<AnalysisResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Returns machine translation for the provided text and translation engine.
        /// Max size of each content element is 50KB
        /// </summary>
        public Task<SingleTranslationResponse> TranslateWithProvidersV1(LegacyTranslationRequest body)
        {
            return TranslateWithProvidersV1(body, CancellationToken.None);
        }
        /// <summary>
        /// The v1 translate call takes the older LegacyTranslationRequest and returns a
        /// SingleTranslationResponse instead of the v2 types.
        /// </summary>
        public async Task<SingleTranslationResponse> TranslateWithProvidersV1(LegacyTranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v1/translate";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                 return JsonConvertHelper.TryDeserializeObject<SingleTranslationResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Returns machine translation for the provided segments and translation engine.
        /// Max size of each content element is 50KB
        /// </summary>
        public Task<ArrayTranslationResponse> LegacySegmentTranslation(ArrayTranslationRequest body)
        {
            return LegacySegmentTranslation(body, CancellationToken.None);
        }
        /// <summary>
        /// Posts to the v0 translate path. It uses the same request and response types as
        /// LegacyArrayTranslation, which posts to the v0 translations path instead.
        /// </summary>
        public async Task<ArrayTranslationResponse> LegacySegmentTranslation(ArrayTranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v0/translate";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<ArrayTranslationResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Returns machine translation for the provided list of text and translation engine.
        /// Max size of each content element is 50KB
        /// </summary>
        public Task<ArrayTranslationResponse> LegacyArrayTranslation(ArrayTranslationRequest body)
        {
            return LegacyArrayTranslation(body, CancellationToken.None);
        }
        /// <summary>
        /// ArrayTranslationRequest defaults InputFormat to Plain, so this call sends a format even
        /// when the caller set none.
        /// </summary>
        public async Task<ArrayTranslationResponse> LegacyArrayTranslation(ArrayTranslationRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/v0/translations";

            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<ArrayTranslationResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Forwards with CancellationToken.None. The action and callback token end up as query
        /// parameters, while the file details go in the body.
        /// </summary>
        public Task<GenericResponse> TranslationFlowCallback(string action, string callbackToken, UpdateFileDetailsRequest body)
        {
            return TranslationFlowCallback(action, callbackToken, body, CancellationToken.None);
        }
        /// <summary>
        /// The only PUT in this class and the only method that builds its URL through UrlBuilder.
        /// </summary>
        public async Task<GenericResponse> TranslationFlowCallback(string action, string callbackToken, UpdateFileDetailsRequest body, CancellationToken cancellationToken)
        {

            var service = "/translations/notifications/blockingTranslation";
            // Both values are passed to UrlBuilder as given, and BuildWithParameters decides how
            // they are encoded and how null values are handled.
            var serviceParameters = new Dictionary<string, object>
            {
                {"action", action},
                {"callbackToken", callbackToken},
            };

            // Query values go through UrlBuilder instead of being concatenated, unlike the ids
            // placed into the notification paths below.
            var serviceURL = UrlBuilder.BuildWithParameters(service, serviceParameters);

            using (var response = await RestClient.SendRequestAsync(serviceURL, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
        }

        /// <summary>
        /// Registers for the given account; the id in the path is the only input, so no body is
        /// built.
        /// </summary>
        public Task<GenericResponse> GondolaClientRegistrationForAccount(string accountId)
        {
            return GondolaClientRegistrationForAccount(accountId, CancellationToken.None);
        }
        public async Task<GenericResponse> GondolaClientRegistrationForAccount(string accountId, CancellationToken cancellationToken)
        {
            // accountId is appended without escaping, so it must already be a valid single path
            // segment.
            var service = "/translations/notifications/register/" + accountId;
          

            // Null is passed as the body because the path already carries everything the call
            // needs.
            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, null, cancellationToken).ConfigureAwait(false))
            {

                  return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
           
        }

        /// <summary>
        /// Posts a TranslationResult for the given client id, forwarding with
        /// CancellationToken.None.
        /// </summary>
        public Task<GenericResponse> GondolaTranslationResultNotification(TranslationResult body, string clientId)
        {
            return GondolaTranslationResultNotification(body, clientId, CancellationToken.None);
        }
        public async Task<GenericResponse> GondolaTranslationResultNotification(TranslationResult body, string clientId, CancellationToken cancellationToken)
        {

            // clientId sits between fixed segments; for clientId abc the path is
            // /translations/notifications/abc/result. Like the other ids here, it is not escaped.
            var service = "/translations/notifications/" + clientId + "/result";


            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                  return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
           
        }

        /// <summary>
        /// Unlike the other notification methods, this returns a plain Task with no result value.
        /// </summary>
        public Task GondolaClientRegistrationNotification(RegisterResponse body, string refId)
        {
            return GondolaClientRegistrationNotification(body, refId, CancellationToken.None);
        }
        /// <summary>
        /// Posts a RegisterResponse to a path keyed by refId, and nothing is returned to the
        /// caller.
        /// </summary>
        public async Task GondolaClientRegistrationNotification(RegisterResponse body, string refId, CancellationToken cancellationToken)
        {

            var service = "/translations/notifications/" + refId + "/client-ids";
            
            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                // The content is read and discarded without deserializing, so the method finishes
                // only after the whole body has arrived and before the response is disposed.
                await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
           
        }

        public Task<GenericResponse> GondolaTranslationStatusNotification(TranslationStatus body, string clientId)
        {
            return GondolaTranslationStatusNotification(body, clientId, CancellationToken.None);
        }
        /// <summary>
        /// Follows the same pattern as the result notification, but the path ends in /status and
        /// the body is a TranslationStatus.
        /// </summary>
        public async Task<GenericResponse> GondolaTranslationStatusNotification(TranslationStatus body, string clientId, CancellationToken cancellationToken)
        {
          var service = "/translations/notifications/" + clientId + "/status";
            
            using (var response = await RestClient.SendRequestAsync(service, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {

                  // The reply is deserialized as GenericResponse, the same type returned by the
                  // callback, registration and result calls.
                  return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

            }
           
        }

    }
}

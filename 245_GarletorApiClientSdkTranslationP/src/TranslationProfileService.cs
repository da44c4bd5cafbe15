/*
 * Implements ITranslationProfileService on ClientBase and sends each request through RestClient.
 * Every operation pairs a token-less overload that forwards CancellationToken.None with an async
 * overload that does the work. That overload builds a path under /translation-profiles and adds
 * query parameters through UrlBuilder where the call has them. It sends a body only for create,
 * update and copy, reads the whole response content as a string and hands it to
 * JsonConvertHelper.TryDeserializeObject for the expected model. The using block disposes the
 * response after its content has been read.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.TranslationProfile.QueryParameters;

namespace Garletor.ApiClientSdk.TranslationProfile
{
    using Garletor.ApiClientSdk.TranslationProfile.Models;

    public class TranslationProfileService : ClientBase, ITranslationProfileService
    {        
		public Task<ProvidersOutput> TranslationProfilesProviders() 
        {
            return TranslationProfilesProviders(CancellationToken.None);
		}

        public async Task<ProvidersOutput> TranslationProfilesProviders(CancellationToken cancellationToken) 
        {
            string path = $"/translation-profiles/providers";

            // ConfigureAwait(false) on each await keeps the continuation off any captured
            // synchronization context, so callers that block on the task do not deadlock; the same
            // pattern repeats in every method below.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false)) {
				// The content is read inside the using block, before the response is disposed.
				return JsonConvertHelper.TryDeserializeObject<ProvidersOutput>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<DomainsOutput> TranslationProfilesDomains() 
        {
            return TranslationProfilesDomains(CancellationToken.None);
		}

        public async Task<DomainsOutput> TranslationProfilesDomains(CancellationToken cancellationToken) 
        {
            string path = $"/translation-profiles/domains";

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<DomainsOutput>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<TranslationProfiles> TranslationProfiles(TranslationProfilesQueryParameters queryParameter) 
        {
            return TranslationProfiles(queryParameter, CancellationToken.None);
		}

        public async Task<TranslationProfiles> TranslationProfiles(TranslationProfilesQueryParameters queryParameter, CancellationToken cancellationToken) 
        {
            string path = $"/translation-profiles";

            // queryParameter must not be null, since its UrlParamMapping is read directly, and the
            // path returned by BuildWithParameters becomes the request path.
            path = UrlBuilder.BuildWithParameters(path, queryParameter.UrlParamMapping);

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<TranslationProfiles>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<TranslationProfile> GetTranslationProfile(bool? showPermissions, string translationProfileId) 
        {
            // Reorders the arguments: this overload takes showPermissions first, while the token
            // overload takes the id first.
            return GetTranslationProfile(translationProfileId, showPermissions, CancellationToken.None);
		}

        public async Task<TranslationProfile> GetTranslationProfile(string translationProfileId, bool? showPermissions, CancellationToken cancellationToken) 
        {
            // The id is inserted into the path as given, and the path already ends in a question
            // mark before BuildWithParameters adds showPermissions under a camelCase key.
            string path = $"/translation-profiles/{translationProfileId}?";

            // showPermissions may be null, and the key is present in the dictionary with whatever
            // value was passed.
            var urlParams = new Dictionary<string, object>
            {
                { "showPermissions", showPermissions }            };

            path = UrlBuilder.BuildWithParameters(path, urlParams);

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<TranslationProfile>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<TranslationProfile> CreateTranslationProfile(TranslationProfile body) 
        {
            return CreateTranslationProfile(body, CancellationToken.None);
		}

        public async Task<TranslationProfile> CreateTranslationProfile(TranslationProfile body, CancellationToken cancellationToken) 
        {
            string path = $"/translation-profiles";

            // POST with the profile as the request body; the response content is deserialized as a
            // TranslationProfile.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<TranslationProfile>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<TranslationProfile> UpdateTranslationProfile(string translationProfileId, TranslationProfile body) 
        {
            return UpdateTranslationProfile(translationProfileId, body, CancellationToken.None);
		}

        public async Task<TranslationProfile> UpdateTranslationProfile(string translationProfileId, TranslationProfile body, CancellationToken cancellationToken) 
        {
            string path = $"/translation-profiles/{translationProfileId}";

            // PUT sends body to the path of the given id; properties left null are not serialized,
            // because of NullValueHandling.Ignore on the model.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<TranslationProfile>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<GenericResponse> DeleteTranslationProfile(string translationProfileId) 
        {
            return DeleteTranslationProfile(translationProfileId, CancellationToken.None);
		}

        public async Task<GenericResponse> DeleteTranslationProfile(string translationProfileId, CancellationToken cancellationToken) 
        {
            string path = $"/translation-profiles/{translationProfileId}";

            // DELETE carries no body, and the result is a GenericResponse with the success flag.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
        
		public Task<TranslationProfile> CopyTranslationProfile(string translationProfileId, CopyBody body) 
        {
            return CopyTranslationProfile(translationProfileId, body, CancellationToken.None);
		}

        public async Task<TranslationProfile> CopyTranslationProfile(string translationProfileId, CopyBody body, CancellationToken cancellationToken) 
        {
            // Copying posts a CopyBody, whose only field is the owner, to the copy sub-path of the
            // source profile, and the response is read as a TranslationProfile.
            string path = $"/translation-profiles/{translationProfileId}/copy";

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false)) {
				return JsonConvertHelper.TryDeserializeObject<TranslationProfile>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}
    }
}

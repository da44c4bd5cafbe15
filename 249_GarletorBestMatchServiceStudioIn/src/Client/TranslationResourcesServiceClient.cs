/*
 * Fetches machine-translation resources from the Studio BFF service and keeps the shared
 * translation-resources cache in step with them. The synchronous GetMachineTranslations turns
 * language pairs into a source culture and a list of target cultures, then blocks on a private
 * async overload. That overload calls the BFF service, refreshes the cache with the response
 * wrapped as MachineTranslation objects, and returns the raw response. GetSubscriptionLanguages
 * reads subscription languages from the cache and triggers a fetch only when the cache is not
 * initialized or holds no list. The cache comes from the same ApiContext that is passed to the
 * base class.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchService.Common.Caches;
using Garletor.BestMatchServiceStudioIntegration.Common.Caches;
using Garletor.BestMatchService.Common.Domain;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client
{
    public class TranslationResourcesServiceClient : AbstractApiClient, ITranslationResourcesServiceClient
    {
        private readonly ITranslationResourcesCache _translationResourcesCache;

        private readonly IStudioBFFService _studioBffService;

        public TranslationResourcesServiceClient(ILanguageCloudService languageCloudService, IStudioBFFService studioBffService, ILoggerFactory logFactory, INetworkConnectivity connectivity, IEventAggregator eventAggregator, INetworkConnectionChecker networkConnectionChecker)
            : base(languageCloudService.ApiContext, logFactory, connectivity, eventAggregator, networkConnectionChecker)
        {
            // The cache is taken from the same ApiContext passed to the base, so this client and
            // the base class share one context.
            _translationResourcesCache = languageCloudService.ApiContext.TranslationResourcesCache;
            _studioBffService = studioBffService;
        }

        public List<MachineTranslationResponseModel> GetMachineTranslations(List<LanguagePair> languagePairs)
        {
            // For null input these defaults send an empty source and a single empty target.
            string sourceLanguage = string.Empty;
            List<string> targetLanguages = new List<string> { string.Empty };
            if (languagePairs != null)
            {
                // A non-null list must hold at least one pair. Only the first pair's source is
                // used, so with en-US→de-DE and en-US→fr-FR the source is "en-US" and the targets
                // are ["de-DE","fr-FR"].
                sourceLanguage = languagePairs.FirstOrDefault().Source.CultureName;
                targetLanguages = languagePairs.Select(lp => lp.Target.CultureName).ToList();
            }

            // .Result blocks the caller until the fetch and the cache refresh finish.
            return GetMachineTranslations(sourceLanguage, targetLanguages).Result;
        }

        public IList<LanguagePair> GetSubscriptionLanguages(Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
        {
            // A cached list is returned only if the cache is initialized and the list is non-null;
            // otherwise the code falls through to a fetch.
            if (_translationResourcesCache.IsInitialized && _translationResourcesCache.SubscriptionLanguages != null)
                return _translationResourcesCache.SubscriptionLanguages;

            // The returned list is discarded. The call is made only for its side effect of
            // refreshing the cache for this one direction.
            GetMachineTranslations(new List<LanguagePair>
            {
                new LanguagePair(languageDirection)
            });
            // The result is whatever the cache holds after the refresh, so it can still be null.
            return _translationResourcesCache.SubscriptionLanguages;
        }

        private async Task<List<MachineTranslationResponseModel>> GetMachineTranslations(string sourceLanguage, ICollection<string> targetLanguages)
        {
            // ConfigureAwait(false) lets the continuation run without the caller's context, which
            // the blocking .Result above holds. CancellationToken.None means the request cannot be
            // cancelled from here.
            var machineTranslations = await _studioBffService.GetMachineTranslationsAsync(sourceLanguage, targetLanguages, true, CancellationToken.None).ConfigureAwait(false);
            // The cache is refreshed before the response is returned, so callers that read the
            // cache afterwards see this result.
            _translationResourcesCache.Refresh(machineTranslations.Select(e => new MachineTranslation(e)).ToList());
            return machineTranslations;
        }
    }
}

/*
 * Serves machine translation lists and subscription languages by fetching them from the
 * translation BFF service and keeping the shared translation resources cache in step. Every fetch
 * goes through the private async GetMachineTranslations, which refreshes the cache with the
 * results before returning them. The public list overload blocks on that call.
 * GetSubscriptionLanguages calls it only when the cache is not initialized or holds no
 * subscription languages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common.Caches;
using Garletor.BestMatchService.Common.Domain;
using Garletor.LanguagePlatform.Core;

namespace Garletor.BestMatchService.TranslationProvider
{
    internal class TranslationResourcesServiceClient : ITranslationResourcesServiceClient
    {
        private readonly ITranslationResourcesCache _translationResourcesCache;
        private readonly ITranslationBFFService _translationResourcesBFFService;

        public TranslationResourcesServiceClient(
            ITranslationResourcesCache translationResourcesCache,
            ITranslationBFFService translationResourcesBFFService)
        {
            _translationResourcesCache = translationResourcesCache;
            _translationResourcesBFFService = translationResourcesBFFService;
        }

        public List<MachineTranslationResponseModel> GetMachineTranslations(
            List<Garletor.BestMatchService.Common.Domain.LanguagePair> languagePairs)
        {
            // Without pairs the request still goes out, with an empty source and a single empty
            // target, so the service is called and the cache refreshed.
            var sourceLanguage = string.Empty;
            var targetLanguages = new List<string> { string.Empty };
            if (languagePairs != null)
            {
                // Only the first pair supplies the source language, and any other pair's source is
                // ignored, while every pair contributes its target.
                sourceLanguage = languagePairs.FirstOrDefault().Source.CultureName;
                targetLanguages = languagePairs.Select(lp => lp.Target.CultureName).ToList();
            }

            // Blocks the calling thread until the asynchronous fetch and the cache refresh finish.
            return GetMachineTranslations(sourceLanguage, targetLanguages).Result;
        }

        public IList<Garletor.BestMatchService.Common.Domain.LanguagePair> GetSubscriptionLanguages(
            Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
        {
            if (_translationResourcesCache.IsInitialized && _translationResourcesCache.SubscriptionLanguages !=
                null)
            {
                return _translationResourcesCache.SubscriptionLanguages;
            }

            // Called only for its side effect: the fetch refreshes the cache, which is then read
            // instead of the returned list.
            GetMachineTranslations(new List<Garletor.BestMatchService.Common.Domain.LanguagePair>
            {
                new Garletor.BestMatchService.Common.Domain.LanguagePair(languageDirection.SourceCultureName, languageDirection.TargetCultureName)
            });
            return _translationResourcesCache.SubscriptionLanguages;
        }

        private async Task<List<MachineTranslationResponseModel>> GetMachineTranslations(string sourceLanguage,
            ICollection<string> targetLanguages)
        {
            var machineTranslations = await _translationResourcesBFFService.GetMachineTranslations(sourceLanguage,
                targetLanguages, true).ConfigureAwait(false);
            _translationResourcesCache.Refresh(machineTranslations.Select(e => new MachineTranslation(e)).ToList());
            return machineTranslations;
        }
    }
}

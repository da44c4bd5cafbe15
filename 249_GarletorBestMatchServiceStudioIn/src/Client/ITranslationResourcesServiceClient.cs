/*
 * Declares two lookups: machine translation models for given language pairs, and subscription
 * language pairs for one direction.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchService.Common.Domain;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client
{
    public interface ITranslationResourcesServiceClient
    {
        List<MachineTranslationResponseModel> GetMachineTranslations(List<LanguagePair> languagePairs);

        /// <summary>
        /// The argument is the platform-core LanguagePair, a different type from the one returned.
        /// </summary>
        IList<LanguagePair> GetSubscriptionLanguages(Garletor.LanguagePlatform.Core.LanguagePair languageDirection);
    }
}

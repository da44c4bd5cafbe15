using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.BestMatchService.Common.Domain;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// Client for reading which machine translations and subscription languages the translation
    /// resources offer.
    /// </summary>
    public interface ITranslationResourcesServiceClient
    {
        /// <summary>
        /// Returns a list of machine translations for each of the given language pairs.
        /// </summary>
        List<MachineTranslationResponseModel> GetMachineTranslations(List<LanguagePair> languagePairs);

        /// <summary>
        /// Returns a list of subscription languages per translation resource given a project language direction.
        /// </summary>
        /// <param name="languageDirection">Source and target project's language pair</param>
        /// <returns>The translation resource's subscription languages</returns>
        IList<LanguagePair> GetSubscriptionLanguages(Garletor.LanguagePlatform.Core.LanguagePair languageDirection);
    }
}

using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    /// <summary>
    /// Reads translation units from the service by resource ids.
    /// </summary>
    public interface IGetTusByIdFetcher
    {
        /// <summary>
        /// Fetches transaltion units by a given list of internal tm tu ids
        /// </summary>
        /// <param name="translationResourceIds">The translation resource ids</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguage">The target language</param>
        /// <param name="translationBffService">The translation BFF service used to connect to the proxy</param>
        /// <returns>Translation units</returns>
        TranslationUnit[] GetTranslationUnits(string[] translationResourceIds, CultureCode sourceLanguage, CultureCode targetLanguage, ITranslationBFFService translationBffService);
    }
}

using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// Client that sends translation and concordance requests to the translation service.
    /// </summary>
    public interface ITranslationServiceClient
    {
        /// <summary>
        /// Returns the translations for each of the given text segments.
        /// </summary>
        /// <param name="translationRequest">The translation request</param>
        /// <returns>The translation list</returns>
        TranslationResponseModel Translate(TranslationRequestModel translationRequest);

        /// <summary>
        /// Returns the translations for each of the given text segments.
        /// </summary>
        /// <param name="translationRequest">The translation request</param>
        /// <param name="isTargetConcordance">indicates if it is a Target concordance search</param>
        /// <returns>The simple translation list</returns>
        TranslationResponseModel ConcordanceSearch(TranslationRequestModel translationRequest, bool isTargetConcordance);
    }
}

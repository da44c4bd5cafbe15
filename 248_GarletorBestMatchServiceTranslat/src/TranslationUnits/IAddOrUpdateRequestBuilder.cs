/*
 * Contract for building two request kinds from translation units. The feedback request also takes
 * previous translation hashes, import settings, a mask and a profile id, while the TU update
 * request is built from the units alone.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    public interface IAddOrUpdateRequestBuilder
    {
        UpdateFeedbackRequest BuildUpdateFeedbackRequest(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask, string profileId);

        UpdateTusRequest BuildUpdateTusRequest(TranslationUnit[] translationUnits);
    }
}

/*
 * Contract that builds a lookup translation request from search and subsegment settings, the
 * translation units, their language pair and a profile id.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Lookup
{
    public interface ILookupRequestBuilder
    {
        TranslationRequestV2 BuildLookupRequest(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, TranslationUnit[] translationUnits, LanguagePair languagePair, string profileId);
    }
}

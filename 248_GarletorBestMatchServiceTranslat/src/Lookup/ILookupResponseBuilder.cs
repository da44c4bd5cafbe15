/*
 * Contract that turns a translation response into segment and subsegment results for the given
 * units, using the accompanying mask.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Lookup
{
    public interface ILookupResponseBuilder
    {
        SegmentAndSubsegmentSearchResults[] BuildLookupResult(TranslationResponseV2 response, TranslationUnit[] translationUnits, bool[] mask);
    }
}

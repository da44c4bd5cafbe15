/*
 * Translates the core translation memory search mode into the search mode setting that the
 * translation service expects.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using CoreLanguageTranslationMemory = Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public static class LanguageCloudSettingsScrubber
    {
        public static TranslationSettingSearchMode ScrubSearchMode(CoreLanguageTranslationMemory.SearchMode searchMode)
        {
            // ExactSearch maps to exact matches, NormalSearch to exact plus in-context matches,
            // and FullSearch to regular search. Any other value falls back to the same mode as
            // NormalSearch.
            switch (searchMode)
            {
                case CoreLanguageTranslationMemory.SearchMode.ExactSearch:
                    return TranslationSettingSearchMode.ExactMatches;
                case CoreLanguageTranslationMemory.SearchMode.NormalSearch:
                    return TranslationSettingSearchMode.ExactMatchesAndInContext;
                case CoreLanguageTranslationMemory.SearchMode.FullSearch:
                    return TranslationSettingSearchMode.RegularSearch;
                default:
                    return TranslationSettingSearchMode.ExactMatchesAndInContext;
            }
        }
    }
}

using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using SearchSettings = Garletor.LanguagePlatform.TranslationMemory.SearchSettings;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// The language direction's single and unmasked calls, which hand on to the masked ones, and the session
    /// refresh its retried calls run.
    /// </summary>
    public partial class LanguageCloudLanguageDirection
    {
        /// <summary>
        /// A cloud translation profile translates in its own direction only.
        /// </summary>
        public bool CanReverseLanguageDirection => false;

        public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
        {
            return SearchSegmentsMasked(settings, segments, null);
        }

        public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
        {
            if (translationUnit is null)
            {
                return null;
            }

            return SearchTranslationUnitsMasked(settings, new[] { translationUnit }, new[] { true })?.FirstOrDefault();
        }

        public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
        {
            if (translationUnits is null)
            {
                return null;
            }

            return SearchTranslationUnitsMasked(settings, translationUnits, Enumerable.Repeat(true, translationUnits.Length).ToArray());
        }

        public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
        {
            return AddTranslationUnits(new[] { translationUnit }, settings)?.FirstOrDefault();
        }

        public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
        {
            return AddTranslationUnitsMasked(translationUnits, settings, null);
        }

        public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
        {
            var mask = translationUnits is null ? null : Enumerable.Repeat(true, translationUnits.Length).ToArray();
            return AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask);
        }

        public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
        {
            return UpdateTranslationUnits(new[] { translationUnit })?.FirstOrDefault();
        }

        /// <summary>
        /// Refreshes the account's access token and working session before a call that failed to authenticate is
        /// tried again.
        /// </summary>
        private void RefreshSession()
        {
            _joinableTaskFactory.Run(() => _languageCloudService.RefreshSessionAsync());
        }
    }
}

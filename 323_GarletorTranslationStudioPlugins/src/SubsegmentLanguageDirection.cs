/*
 * Adapts a wrapped subsegment-capable translation memory direction. Each search first relabels the
 * incoming segments or translation units with the languages the wrapped memory expects. It then
 * delegates to that memory and runs the base class's result adjustment over the returned array
 * before handing it back.
 */
using System.Globalization;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public class SubsegmentLanguageDirection : AnyTMLanguageDirection, ISubsegmentTranslationMemoryLanguageDirection
    {
        public SubsegmentLanguageDirection(AbstractAnyTMTranslationMemory anyTM, ITranslationMemoryLanguageDirection direction,
                                           LanguagePair languagePair) : base(anyTM, direction, languagePair)
        {
        }

        /// <summary>
        /// Evaluated on every access; the as cast yields null when the wrapped direction does not
        /// implement the subsegment interface.
        /// </summary>
        private ISubsegmentTranslationMemoryLanguageDirection SubsegmentDirection => LanguageDirection as ISubsegmentTranslationMemoryLanguageDirection;

        public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
        {
            segments = AnyTranslationProviderLanguageDirection.ChangeSegmentLanguage(segments, GetSearchLanguage(settings).Name);
            var results = SubsegmentDirection.SearchSegmentsMasked(settings, subsegmentSettings, condition, segments, mask);
            return AdjustResults(results);
        }

        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition,
                                                                                TranslationUnit[] translationUnits, bool[] mask)
        {
            // Translation units take the wrapped direction's own source and target cultures,
            // whereas segments in the method above take the search language picked from the
            // settings.
            translationUnits = AnyTranslationProviderLanguageDirection.ChangeTranslationUnitLanguages(translationUnits,
                (CultureInfo)LanguageDirection.SourceLanguage,
                (CultureInfo)LanguageDirection.TargetLanguage);
            return AdjustResults(SubsegmentDirection.SearchTranslationUnitsMasked(settings, subsegmentSettings, condition, translationUnits, mask));
        }

        private SegmentAndSubsegmentSearchResults[] AdjustResults(SegmentAndSubsegmentSearchResults[] results)
        {
            // Array covariance lets the subsegment results be viewed as SearchResults[] without a
            // copy, so any change AdjustSearchResults makes through this view shows in the array
            // that is returned.
            SearchResults[] searchResults = results;
            AdjustSearchResults(searchResults);
            return results;
        }
    }
}

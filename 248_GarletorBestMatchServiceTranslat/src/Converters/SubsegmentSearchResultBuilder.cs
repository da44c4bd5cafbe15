/*
 * Builds fragment match results from the service's translations whose origin type is SUBSEGMENT
 * and that carry insights. Each such translation is read through its dynamic insights. The memory
 * unit becomes a translation unit, and the token positions, match type, feature string and
 * confidence become a SubsegmentSearchResult with a score and placeables. Matches are then grouped
 * by the query token span they cover, giving one SubsegmentSearchResults per span.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Turns the fragment (subsegment) matches of a looked-up segment into subsegment search results: one
    /// result a match, from the memory unit and the match's token positions in its insights, grouped by the
    /// fragment of the looked-up segment they cover.
    /// </summary>
    public class SubsegmentSearchResultBuilder
    {
        private readonly IBCMConverter _converter;
        private readonly ScoringResultBuilder _scoringResultBuilder;
        private readonly PlaceablesBuilder _placeablesBuilder;

        public SubsegmentSearchResultBuilder(IBCMConverter bcmConverter, ScoringResultBuilder scoringResultBuilder, PlaceablesBuilder placeablesBuilder)
        {
            _converter = bcmConverter;
            _scoringResultBuilder = scoringResultBuilder;
            _placeablesBuilder = placeablesBuilder;
        }

        /// <summary>
        /// Null when the result holds no fragment match.
        /// </summary>
        public SubsegmentSearchResultsCollection Build(TranslationResultModel translationResult, Segment sourceSegment)
        {
            // Translations whose memory unit cannot be converted are dropped here. So a result
            // whose fragment matches all fail conversion returns null, the same as a result with
            // no fragment matches.
            var matches = translationResult?.Translations?
                .Where(t => t?.Origin?.Type == OriginSystemType.SUBSEGMENT && t.Insights != null)
                .Select(BuildResult)
                .Where(result => result != null)
                .ToList();
            if (matches == null || matches.Count == 0)
            {
                return null;
            }

            return new SubsegmentSearchResultsCollection
            {
                SourceSegment = sourceSegment,
                ResultsPerFragment = matches
                    .GroupBy(match => (match.QueryTokenIndex, match.QueryTokenCount))
                    .Select(fragment =>
                    {
                        // The grouping key is the pair of query token index and count. For
                        // example, two matches at index 3 with count 2 share a group, while a
                        // match at index 3 with count 4 gets its own group.
                        var results = new SubsegmentSearchResults(fragment.Key.QueryTokenIndex, fragment.Key.QueryTokenCount, fragment.Key.QueryTokenCount);
                        results.AddRange(fragment);
                        return results;
                    })
                    .ToList()
            };
        }

        private SubsegmentSearchResult BuildResult(TranslationModel translation)
        {
            // Because insights are dynamic, member names and casts are checked only at run time,
            // not at compile time.
            dynamic insights = translation.Insights;
            string memoryTranslationUnit = insights.memoryTranslationUnit?.ToString();
            var translationUnit = _converter.ConvertToLingua(memoryTranslationUnit, true);
            if (translationUnit is null)
            {
                return null;
            }

            // Only the baseline constant maps to Baseline. Any other value, including a missing
            // one, gives Full.
            var matchType = (string)insights.matchType == Constants.SubsegmentMatchTypeBaseline ? SubsegmentMatchType.Baseline : SubsegmentMatchType.Full;
            // Confidence defaults to 0 when absent. The six token positions are narrowed to short.
            var result = new SubsegmentSearchResult(translationUnit,
                (short)insights.matchTokenIndex, (short)insights.matchTokenCount,
                (short)insights.queryTokenIndex, (short)insights.queryTokenCount,
                (short)insights.translationTokenIndex, (short)insights.translationTokenCount,
                matchType, (string)insights.translationFeatureString, (float)(insights.confidence ?? 0f))
            {
                ScoringResult = _scoringResultBuilder.Build(translation.Statistics?.Score),
                MemoryPlaceables = _placeablesBuilder.BuildMemoryPlaceables(insights.memoryPlaceables)
            };
            // The proposal is converted only when it has text. Otherwise TranslationProposal keeps
            // its default.
            if (!string.IsNullOrEmpty(translation.TranslationProposal?.Text))
            {
                result.TranslationProposal = _converter.ConvertToLingua(translation.TranslationProposal.Text, true);
            }

            return result;
        }
    }
}

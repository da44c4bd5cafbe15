/*
 * Turns the translation service's concordance results into a SearchResults set for one source
 * segment. Each result that comes from a translation memory and has proposal text is converted
 * from BCM JSON to a Lingua unit by the injected IBCMConverter and scored by the injected
 * ScoringResultBuilder. All other results are dropped.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public class ConcordanceSearchResultBuilder
    {
        private readonly IBCMConverter _converter;
        private readonly ScoringResultBuilder _scoringResultBuilder;

        public ConcordanceSearchResultBuilder(IBCMConverter bcmConverter, ScoringResultBuilder scoringResultBuilder)
        {
            _converter = bcmConverter;
            _scoringResultBuilder = scoringResultBuilder;
        }

        public SearchResults BuildForConcordance(ICollection<TranslationModel> results, Segment sourceSegment)
        {
            // MultipleTranslations counts every incoming result, including those skipped below:
            // three results with only one from a translation memory give true but a single search
            // result.
            var concordanceSearchResults = new SearchResults()
            {
                SourceSegment = sourceSegment,
                MultipleTranslations = results.Count > 1
            };

            foreach (var item in results)
            {
                if (item.Origin is { Type: OriginSystemType.TranslationMemory } &&
                    !string.IsNullOrEmpty(item.TranslationProposal?.Text))
                {
                    string translationSegment = item.TranslationProposal.Text;

                    // No alignment data is requested, since the string overload defaults
                    // includeAlignmentData to false.
                    var translationUnit = _converter.ConvertToLingua(translationSegment);
                    var searchResult = CreateSearchResult(item, translationUnit);
                    concordanceSearchResults.Add(searchResult);
                }
            }
            return concordanceSearchResults;
        }
       
        private SearchResult CreateSearchResult(TranslationModel translationResponse, TranslationUnit translationUnit)
        {
            // The result wraps the unit itself while TranslationProposal gets a separate
            // Duplicate(); the score is read from Statistics, which each kept result must carry.
            var searchResult = new SearchResult(translationUnit)
            {
                ScoringResult = _scoringResultBuilder.Build(translationResponse.Statistics.Score),
                TranslationProposal = translationUnit.Duplicate(),
            };
            searchResult.SetTranslationSource(translationResponse.Origin);
            return searchResult;
        }
       
    }
}

using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Turns the translation service's result for a looked-up segment into search results: the source
    /// segment's details, then one result for each translation, a machine translation or a translation memory
    /// match by the kind of resource it came from; fragment (subsegment) matches go to the subsegment results.
    /// </summary>
    public class SearchResultsBuilder
    {
        private readonly IBCMConverter _bcmConverter;
        private readonly SearchResultSourceBuilder _searchResultSourceBuilder;
        private readonly MachineTranslationSearchResultBuilder _machineTranslationSearchResultBuilder;
        private readonly TranslationMemorySearchResultBuilder _translationMemorySearchResultBuilder;
        private readonly SubsegmentSearchResultBuilder _subsegmentSearchResultBuilder;

        public SearchResultsBuilder(IBCMConverter bcmConverter,
            SearchResultSourceBuilder searchResultSourceBuilder,
            MachineTranslationSearchResultBuilder machineTranslationSearchResultBuilder,
            TranslationMemorySearchResultBuilder translationMemorySearchResultBuilder,
            SubsegmentSearchResultBuilder subsegmentSearchResultBuilder)
        {
            _bcmConverter = bcmConverter;
            _searchResultSourceBuilder = searchResultSourceBuilder;
            _machineTranslationSearchResultBuilder = machineTranslationSearchResultBuilder;
            _translationMemorySearchResultBuilder = translationMemorySearchResultBuilder;
            _subsegmentSearchResultBuilder = subsegmentSearchResultBuilder;
        }

        /// <summary>
        /// Null when there is no result.
        /// </summary>
        public SearchResults Build(TranslationResultModel translationResult)
        {
            if (translationResult == null)
            {
                return null;
            }

            var results = new SearchResults();
            _searchResultSourceBuilder.Build(translationResult, results);
            if (translationResult.Translations != null)
            {
                foreach (var translation in translationResult.Translations.Where(t => t != null && t.Origin?.Type != OriginSystemType.SUBSEGMENT))
                {
                    var result = translation.Origin?.ResourceType == ResourceType.MT
                        ? _machineTranslationSearchResultBuilder.Build(translation)
                        : _translationMemorySearchResultBuilder.Build(translation);
                    if (result == null)
                    {
                        continue;
                    }

                    if (translation.Origin != null)
                    {
                        result.SetTranslationSource(translation.Origin);
                    }

                    results.Add(result);
                }
            }

            results.MultipleTranslations = results.Count > 1;
            return results;
        }

        /// <summary>
        /// The segment results with the fragment matches beside them; null when there is no result.
        /// </summary>
        public SegmentAndSubsegmentSearchResults BuildWithSubsegmentResults(TranslationResultModel translationResult)
        {
            var results = Build(translationResult);
            if (results == null)
            {
                return null;
            }

            return new SegmentAndSubsegmentSearchResults(results, _subsegmentSearchResultBuilder.Build(translationResult, results.SourceSegment));
        }
    }
}

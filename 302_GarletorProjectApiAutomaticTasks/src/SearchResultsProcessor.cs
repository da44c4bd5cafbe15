using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// This class is responsible for processing and returning the search results from
    /// the TranslationMemory search provider
    /// </summary>
    internal class SearchResultsProcessor
    {
        private readonly SearchSettings _searchSettings;
        private readonly IDocumentItemFactory _itemFactory;
        private readonly IQuickTags _quickTags;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultsProcessor"/> class.
        /// </summary>
        /// <param name="searchSettings">The search settings.</param>
        /// <param name="itemFactory">The item factory.</param>
        /// <param name="quickTags">The quick tags.</param>
        public SearchResultsProcessor(SearchSettings searchSettings,
            IDocumentItemFactory itemFactory, IQuickTags quickTags)
        {
            _searchSettings = searchSettings;
            _quickTags = quickTags;
            _itemFactory = itemFactory;
        }

        /// <summary>
        /// Processes and returns the search results from the TranslationMemory search
        /// provider.
        /// </summary>
        /// <param name="searchResults">The search results.</param>
        /// <param name="segmentSearchData">The segment search data.</param>
        /// <param name="updateTranslationSegment">if set to <c>true</c> [update translation segment].</param>
        /// <returns>
        /// The processed search results
        /// </returns>
        public SegmentAndSubsegmentSearchResultsMerged ResolveSearchResults(
            SegmentAndSubsegmentSearchResultsMerged searchResults,
            TaskSegmentSearchData segmentSearchData, bool updateTranslationSegment = true)
        {
            if (searchResults == null)
            {
                return null;
            }
            // Only exact matches with a proposal are turned into target segments; the loop runs
            // again only when applying tags lowered the top score and a re-sort may now place
            // another result first.
            while (searchResults.Count > 0 && searchResults[0].ScoringResult.IsExactMatch &&
                   searchResults[0].TranslationProposal != null)
            {
                bool penaltyApplied = CreateTranslation(segmentSearchData, searchResults[0], updateTranslationSegment);
                // Stop when no penalty was applied, when nothing is left to compare, or when the
                // top result still strictly outscores the second; for example, scores 100 and 99
                // stop here, but 99 after a penalty against 100 triggers a re-sort.
                if (!penaltyApplied || searchResults.Count == 1 ||
                    searchResults[0].ScoringResult.Match > searchResults[1].ScoringResult.Match)
                {
                    break;
                }
                // Sorting reorders the list in place, so the caller's list object gets the new
                // order too.
                searchResults.Sort(_searchSettings.SortSpecification);
            }
            return searchResults;
        }

        /// <summary>
        /// Creates and returns a translation(ISegment or Sub-segment) 
        /// from the search result using the current segment
        /// </summary>
        /// <param name="segmentSearchData">The segment search data.</param>
        /// <param name="searchResult">The search result.</param>
        /// <param name="updateTranslationSegment">if set to <c>true</c> [update translation segment].</param>
        /// <returns>
        ///   <c>true</c> if a penalty was applied; otherwise, <c>false</c>.
        /// </returns>
        public bool CreateTranslation(TaskSegmentSearchData segmentSearchData, SearchResult searchResult,
            bool updateTranslationSegment = true)
        {
            ISegment translationSourceSegment = null;
            var isPenaltyApplied = false;
            try
            {
                var segmentBuilder = new SegmentBuilderWithTagApplier(_itemFactory,
                    _quickTags, false);
                // The tag-deletion penalty from the search settings is passed in so the builder
                // can lower the score when tags must be removed to fit the current segment.
                segmentBuilder.ApplyTags(searchResult, segmentSearchData.SegmentPair.Source,
                    segmentSearchData.SegmentPair.Source.ParentParagraphUnit.Source,
                    _searchSettings.FindPenalty(PenaltyType.MemoryTagsDeleted));
                translationSourceSegment = segmentBuilder.Result;
                isPenaltyApplied = segmentBuilder.PenaltyApplied;
            }
            catch
            {
                // Any failure while building falls back to an empty segment, so the caller still
                // receives a segment, and no penalty is reported.
                translationSourceSegment = new Garletor.FileTypeSupport.Framework.Bilingual.Segment();
            }
            finally
            {
                // Runs after both success and failure, so when updating is on the translation
                // segment is always replaced, with an empty one on error.
                if (updateTranslationSegment)
                {
                    segmentSearchData.TranslationSegment = translationSourceSegment;
                }
            }
            return isPenaltyApplied;
        }
    }
}

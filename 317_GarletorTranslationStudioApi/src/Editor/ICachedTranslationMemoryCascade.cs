using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Translation.Api;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Provides methods that support the translation pipeline in Studio by using cached data from TM(s).
    /// </summary>
    public interface ICachedTranslationMemoryCascade
    {
        /// <summary>
        /// Returns the number of lookaheads configured in the search settings
        /// provided in the last search activity invocation.
        /// </summary>
        int MaximumLookaheadSearches { get; }

        /// <summary>
        /// Searches for segments using cached data in TM(s), using a set of segments from which lookahead segments
        /// will be identified.
        /// </summary>
        /// <param name="segmentId">
        /// A string identifier for the new segment group; used to retrieve
        /// the results using GetTranslations.
        /// </param>
        /// <param name="settings">The settings to use for the operation.</param>
        /// <param name="segments">An array of segments to be searched for.</param>
        /// <param name="mask">A mask to select the segments to be searched for.</param>
        /// <returns>A <see cref="SearchResults"/> object.</returns>
        SearchResults[] SearchSegmentsMasked(string segmentId, SearchSettings settings, Segment[] segments, bool[] mask);

        /// <summary>
        /// Searches for a segment using cached data in TM(s).
        /// </summary>
        /// <param name="segmentId">
        /// A string identifier for the new segment group; used to retrieve
        /// the results using GetTranslations.
        /// </param>
        /// <param name="settings">The settings to use for the operation.</param>
        /// <param name="segment">The segment to be searched for.</param>
        /// <returns>A <see cref="SearchResults"/> object.</returns>
        SearchResults SearchSegment(string segmentId, SearchSettings settings, Segment segment);

        /// <summary>
        /// Searches for a text string using cached data in TM(s).
        /// </summary>
        /// <param name="settings">The settings to use for the operation.</param>
        /// <param name="segment">The segment to be searched for.</param>
        /// <returns>A <see cref="SearchResults"/> object.</returns>
        SearchResults SearchText(SearchSettings settings, string segment);

        /// <summary>
        /// Searches for segments using cached data in TM(s), using a set of segments from which lookahead segments
        /// will be identified. This method also updates the cache. The cache is used in the context of the configured
        /// search settings, using many of the available settings, including the number of lookaheads to perform.
        /// </summary>
        /// <param name="request">An <see cref="ITranslationRequest"/> object representing the original translation request
        /// to fulfill.</param>
        void SearchSegmentsMaskedWithCacheUpdate(ITranslationRequest request);

        /// <summary>
        /// Adds translation units to a translation memory, in bulk,
        /// in the same order as the input, observing a mask.
        /// </summary>
        /// <param name="tus">The array of translation units to add.</param>
        /// <param name="settings">The settings to use for the operation.</param>
        /// <param name="mask">A mask to select the translation units to be added.</param>
        /// <returns>An array of ImportResult objects, in the same order.</returns>
        ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] tus, ImportSettings settings, bool[] mask);

        /// <summary>
        /// Updates the cache to account for updates to the TMs caused by <see cref="AddTranslationUnitsMasked"/>
        /// </summary>
        void AddTranslationUnitsMaskedToTms(TranslationUnit[] tus, ImportSettings settings, bool[] mask);

        /// <summary>
        /// Enqueues a search using cached data in TM(s), using a set of segments from which lookahead segments
        /// will be identified.
        /// </summary>
        /// <param name="request">An <see cref="ITranslationRequest"/> object representing the original translation request
        /// to fulfill.</param>
        void EnqueueSearch(ITranslationRequest request);
    }
}

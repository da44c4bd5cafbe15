namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Search modes.
    /// Supported modes: Exact, Normal, Full, Concordance, TargetConcordance, Duplicate.
    /// </summary>
    public enum SearchMode
    {
        /// <summary>
        /// Returns translation memory matches whose source text exactly matches the search text.
        /// </summary>
        ExactSearch,

        /// <summary>
        /// Returns text that is similar to the search text.
        /// </summary>
        NormalSearch,

        /// <summary>
        /// Suppresses the number weighting in the computation of the search result score.
        /// </summary>
        FullSearch,

        /// <summary>
        /// Searches for source text in the TM and returns TM entries containing the specified
        /// text.
        /// </summary>
        ConcordanceSearch,

        /// <summary>
        /// Searches for target text in the TM and returns TM entries containing the specified
        /// text.
        /// </summary>
        TargetConcordanceSearch,

        /// <summary>
        /// Searches for duplicates of a TM entry. A duplicate is defined as having the same source and target text 
        /// (including placeables and tags), formatting, and context information.
        /// </summary>
        DuplicateSearch,
    }
}

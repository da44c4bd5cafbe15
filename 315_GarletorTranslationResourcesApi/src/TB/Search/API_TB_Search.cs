namespace Garletor.TranslationResourcesApi.TB.Search
{
    using System.Collections.Generic;

    /// <summary>
    /// Order in which the termbases in TermbaseContextList are searched.
    /// </summary>
    public enum SearchOrder
    {
        /// <summary>
        /// Searched in order of their hierarchy.
        /// </summary>
        Hierarchical,

        /// <summary>
        /// Searched one after another.
        /// </summary>
        Sequential,

        /// <summary>
        /// Searched at the same time.
        /// </summary>
        Parallel,
    }

	/// <summary>
	/// Settings and entry points for term search and term recognition; set the properties before
	/// calling the methods.
	/// </summary>
	public interface ITerminologySearch
    {
        /// <summary>
        /// The termbases to search; their order matters for hierarchical and sequential searches.
        /// </summary>
        IList<TermbaseContext> TermbaseContextList { get; set; }

		SearchMode SearchMode { get; set; }

        SearchOrder SearchOrder { get; set; }

		string Source { get; set; }

        string Target { get; set; }

        /// <summary>
        /// When true, only hits that have a target term are returned.
        /// </summary>
        bool TargetRequired { get; set; }

        /// <summary>
        /// When true, matching uses the termbase indexes.
        /// </summary>
        bool MatchIndexes { get; set; }

        /// <summary>
        /// When true, termbase filters are not applied.
        /// </summary>
        bool IgnoreFilters { get; set; }

		/// <summary>
		/// Lowest match value a hit must reach to be returned.
		/// </summary>
		int MinMatch { get; set; }

		/// <summary>
		/// How many hits the search goes through.
		/// </summary>
		int SearchDepth { get; set; }

		/// <summary>
		/// Limit on repeated hits of the same term.
		/// </summary>
		int RepetitionThreshold { get; set; }

		/// <summary>
		/// Setting for splitting terms during search, kept as a short.
		/// </summary>
		short SearchSplitTerms { get; set; }

        /// <summary>
        /// Terms of only two letters are recognised only when this is true.
        /// </summary>
        bool EnableTwoLetterTermRecognition { get; set; }

        /// <summary>
        /// Searches a given text for terms. Overlapping terms can, depending on the parameters, be returned.
        /// </summary>
        /// <param name="text">Text to recognize terms in.</param>
        /// <param name="termbaseMaxHits">Maximum number of hits per source term</param>
        /// <param name="includeHomonyms">True if a hit with different target terms but same source term should always be included, false otherwise</param>
        /// <param name="allowOverlappingTerms">True if overlapping terms should be allowed</param>
        /// <returns>A list of TermRecgnitionHit</returns>
        List<TermRecognitionHit> RecognizeTerms(string text, short termbaseMaxHits, bool includeHomonyms = true, bool allowOverlappingTerms = false);

        /// <summary>
        /// Search for term based on the specified input
        /// </summary>
        /// <param name="text">search for </param>
        /// <returns>Termhit</returns>
        List<TermHit> SearchTerm(string text);
    }
}

namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// Represents the functions which are performed in Termbase.Search().
    /// </summary>
    public enum SearchFunction
    {
        /// <summary>
        /// Commence a search.
        /// </summary>
        Search,

        /// <summary>
        /// Search next matching entry.
        /// </summary>
        SearchNext,

        /// <summary>
        /// Search previous matching entry.
        /// </summary>
        SearchPrevious
    }
}

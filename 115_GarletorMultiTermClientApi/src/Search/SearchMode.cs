namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// Represents the search mode in which Termbase.Search() operates.
    /// </summary>
    public enum SearchMode
    {
        /// <summary>
        /// A normal search.
        /// </summary>
        Normal,

        /// <summary>
        /// Performs a fuzzy search on Fields with the Fuzzy Logic checkbox checked, and a normal search on all other fields.
        /// </summary>
        Fuzzy,

        /// <summary>
        /// Performs a full text search on Fields with the Full Text Search on the field checked, and a normal search on all other fields.
        /// </summary>
        FullText
    }
}

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums
{
    /// <summary>
    /// Query Strategy for a Term Search
    /// </summary>
    public enum TermSearchType
    {
        /// <summary>
        /// Use the normal query. Supports wildcards.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Use the fuzzy query. Supports wildcards.
        /// </summary>
        Fuzzy = 1,

        /// <summary>
        /// Uses the full text search.
        /// </summary>
        FullText = 2
    }
}

namespace Garletor.MultiTerm.Core.Common.Search
{
    /// <summary>
    /// Per-termbase search inputs built from the multi-search parameters.
    /// </summary>
    public interface ITermbaseSearchParams
    {
        string TermbaseName { get; set; }
        /// <summary>
        /// Key the search access uses to find the termbase.
        /// </summary>
        string TermbaseCookie { get; set; }
        string SourceIndex { get; set; }
        string SourceLocale { get; set; }
        string TargetIndex { get; set; }
        string TargetLocale { get; set; }
        bool IsLocalTermbase { get; set; }
        /// <summary>
        /// Implementation that performs the calls for this termbase.
        /// </summary>
        ITermbaseSearchAccess TermbaseSearchAccess { get; set; }        // set search access library

        // because everything on the the searching side uses cookies to find the termbase...
        // we need to keep track of the ID of the termbase as well in order to determine
        // which order the termbase results go into.

        string TermbaseAPIName { get; set; }
        /// <summary>
        /// Anchor for next-page searches; must come from the last result.
        /// </summary>
        SearchPosStruct StartingPosNext { get; set; }
        /// <summary>
        /// Anchor for previous-page searches; must come from the last result.
        /// </summary>
        SearchPosStruct StartingPosPrev { get; set; }

    }
}

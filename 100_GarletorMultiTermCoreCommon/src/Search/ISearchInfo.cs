namespace Garletor.MultiTerm.Core.Common.Search
{
    /// <summary>
    /// Result state of a search on one termbase, used to continue paging.
    /// </summary>
    public interface ISearchInfo
    {

        string TermbaseName { get; }

        string SourceIndex { get; }
        string SourceLocale { get; }

        string TargetIndex { get; }
        string TargetLocale { get; }

        /// <summary>
        /// The position from which we need to start searching when using SearchNext methods.
        /// This is Null during normal searches.
        /// </summary>
        SearchPosStruct StartPosSearchNext { get; }

        /// <summary>
        /// The position from which we need to start searching when using SearchPrevious methods.
        /// This is Null during normal searches.
        /// </summary>
        SearchPosStruct StartPosSearchPrev { get; }

        /// <summary>
        /// Did we find hit(s)?
        /// </summary>
        bool HitsFound { get; }

        /// <summary>
        /// If something went wrong, this is what we need to output
        /// </summary>
        string ErrorMessage { get; }
        
        /// <summary>
        /// If something went wrong, this is a code we can pass on.
        /// </summary>
        int ErrorCode { get; }

        /// <summary>
        /// The search space, what we need to report to the top call.
        /// </summary>
        int SearchSpace { get; }

        /// <summary>
        /// We only need to know about the last term...
        /// </summary>
        string StartPosSearchNextTerm { get; }
        /// <summary>
        /// Last term of the previous page, the anchor for a backward page.
        /// </summary>
        string StartPosSearchPrevTerm { get; }

        /// <summary>
        /// Only here for completion of the SearchPosStruct rules.
        /// </summary>
        int StartPosSearchNextEntryId { get; }
        /// <summary>
        /// Concept ID paired with the previous-page anchor term, telling apart equal terms in
        /// different concepts.
        /// </summary>
        int StartPosSearchPrevEntryId { get; }	                    

    }
}

namespace Garletor.MultiTerm.Core.Common.Search
{
    /// <summary>
    /// Options for one search spread over several termbases.
    /// </summary>
    public interface IMultiTermSearchParams
    {
        string SearchExpr { get; set; }

        /// <summary>
        /// Upper bound on hits returned per request.
        /// </summary>
        int MaxHits { get; set; }

        /// <summary>
        /// Hierarchical is 1 here but 0 in tSearchOrder, so never cast between them.
        /// </summary>
        MultiSearchType SearchType { get;set;}

        /// <summary>
        /// Defines how to determine source and target parameters
        /// </summary>
        IndexMatchingType IndexMatch {get; set;}

        /// <summary>
        /// Defines whether the search index should be the (current) target locale or any index
        /// </summary>
        bool TargetRequired { get; set; }

        /// <summary>
        /// Defines to retrieve the search results from a given online source (i.e. Google)
        /// </summary>
        bool IsFromOnline { get; set; }

        /// <summary>
        /// Defines whether the filter should be ignored (default is false)
        /// </summary>
        bool IgnoreFilter { get; set; }        
    }
}

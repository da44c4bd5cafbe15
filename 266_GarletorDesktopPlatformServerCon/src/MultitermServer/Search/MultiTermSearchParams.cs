/*
 * Carries the options for a MultiTerm search as settable properties. They are either filled one by
 * one after the empty constructor or copied from another implementation of the same interface.
 */
using Garletor.Platform.Interfaces.MTSearch;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    public class MultiTermSearchParams : IMultiTermSearchParams
    {
        public MultiTermSearchParams()
        {

        }

        /// <summary>
        /// Copies each of the seven interface members from the given instance, IsFromOnline
        /// included; passing null throws a NullReferenceException on the first read.
        /// </summary>
        public MultiTermSearchParams(IMultiTermSearchParams multiTermSearchParams)
        {
            SearchExpr = multiTermSearchParams.SearchExpr;
            MaxHits = multiTermSearchParams.MaxHits;
            SearchType = multiTermSearchParams.SearchType;
            IndexMatch = multiTermSearchParams.IndexMatch;
            TargetRequired = multiTermSearchParams.TargetRequired;
            IsFromOnline = multiTermSearchParams.IsFromOnline;
            IgnoreFilter = multiTermSearchParams.IgnoreFilter;
        }

        #region IMultiTermSearchParams Members

        public string SearchExpr { get; set; }

        public int MaxHits { get; set; }

        public MultiSearchType SearchType { get; set; }

        public IndexMatchingType IndexMatch { get; set; }

        public bool TargetRequired { get; set; }

        /// <summary>
        /// No longer used
        /// </summary>
        public bool IsFromOnline { get; set; }

        public bool IgnoreFilter { get; set; }

        #endregion
    }
}

/*
 * Declares, for COM clients, the options of a multi-termbase search: the expression, a hit limit,
 * the search and index matching kinds from the core search types, and three switches.
 */
namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;
    using Garletor.MultiTerm.Core.Common.Search;

    /// <summary>
    /// COM interface of the options of a multi-termbase search.
    /// </summary>
    [ComVisible(true)]
    public interface IMultiTermSearchParams
    {
        string SearchExpr { get; set; }

        int MaxHits { get; set; }

        MultiSearchType SearchType { get; set; }

        IndexMatchingType IndexMatch { get; set; }

        bool TargetRequired { get; set; }

        bool IsFromOnline { get; set; }

        bool IgnoreFilter { get; set; }
    }
}

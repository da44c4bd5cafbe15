/*
 * Declares, for COM clients, one termbase's share of a multi-termbase search: names, the source
 * and target indexes with their locales, the search access used, and paging start positions in
 * both directions.
 */
namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of one termbase's part in a multi-termbase search.
    /// </summary>
    [ComVisible(true)]
    public interface ITermbaseSearchParams
    {
        string TermbaseName { get; set; }

        string TermbaseCookie { get; set; }

        string SourceIndex { get; set; }

        string SourceLocale { get; set; }

        string TargetIndex { get; set; }

        string TargetLocale { get; set; }

        bool IsLocalTermbase { get; set; }

        ITermbaseSearchAccess TermbaseSearchAccess { get; set; }

        string TermbaseAPIName { get; set; }

        ISearchPosStruct StartingPosNext { get; set; }

        ISearchPosStruct StartingPosPrev { get; set; }
    }
}

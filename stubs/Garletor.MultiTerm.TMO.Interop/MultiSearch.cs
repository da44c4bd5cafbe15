// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MultiSearch, the engine's
// search over several termbases at once, which pages forwards and backwards; only the members that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface MultiSearch
    {
        string SearchExpression { get; set; }

        bool FuzzySearch { get; set; }

        bool FullTextSearch { get; set; }

        MtSearchType SearchType { get; set; }

        bool TargetRequired { get; set; }

        int MaximumHits { get; set; }

        MtIndexGuessing GuessIndex { get; set; }

        bool IgnoreFilter { get; set; }

        MtSearchDirection Direction { get; set; }

        void ClearSearchTermbases();

        void AddSearchTermbase(Termbase Termbase, string SourceIndex, string TargetIndex);

        HitTerms Execute();
    }
}

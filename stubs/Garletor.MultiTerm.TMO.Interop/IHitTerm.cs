// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IHitTerm, one term a search
// found: the termbase and index it is in, its text, its entry and its score, and whether its entry passes a filter;
// only the members that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IHitTerm
    {
        string Termbase { get; }

        string Index { get; }

        string Text { get; }

        object ParentEntryID { get; }

        int SearchScore { get; }

        bool MatchesFilter(IFilterDefinition Filter);
    }
}

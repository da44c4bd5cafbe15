// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IHomonym, a term that more
// than one entry has, in one of those entries.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IHomonym
    {
        string Text { get; }

        string Index { get; }

        int EntryID { get; }
    }
}

// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryContent, an entry's content; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryContent
    {
        string Content { get; set; }

        string EntryClass { get; }
    }
}

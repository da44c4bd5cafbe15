// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IHomonyms, the terms of an
// index that more than one entry has, one IHomonym each.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IHomonyms : System.Collections.IEnumerable
    {
        int Count { get; }
    }
}

// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IHitTerms, the terms a search
// found, in the order the search gave them.
using System.Collections;

namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IHitTerms : IEnumerable
    {
    }
}

using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The term service as the views find it, and the termbase service it reads the active termbase from (resolved on
    /// first use).
    /// </summary>
    internal partial class TermService : ITermService
    {
        private ITermbaseService _TermbaseService;
    }
}

using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The termbase service's state: the open termbases (as the user works with them and as the connector holds them),
    /// the active one, and the term service it tells about changes.
    /// </summary>
    internal partial class TermbaseService
    {
        private readonly List<TermbaseStatus> _Termbases;
        private List<ITermbaseInfo> _TermbaseInfos;
        private TermbaseStatus _ActiveTermbase;
        private ITermService _TermService;
    }
}
